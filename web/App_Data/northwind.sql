-- Schema and seed of the Northwind database for SQLite: the columns that the pages use.
CREATE TABLE Customers (CustomerID NCHAR(5) PRIMARY KEY, CompanyName NVARCHAR(40) NOT NULL,
  ContactName NVARCHAR(30), ContactTitle NVARCHAR(30), Address NVARCHAR(60), City NVARCHAR(15),
  Region NVARCHAR(15), PostalCode NVARCHAR(10), Country NVARCHAR(15), Phone NVARCHAR(24), Fax NVARCHAR(24));
CREATE TABLE Orders (OrderID INTEGER PRIMARY KEY, CustomerID NCHAR(5) REFERENCES Customers,
  OrderDate DATETIME, ShipCity NVARCHAR(15), ShipCountry NVARCHAR(15));
CREATE TABLE [Order Details] (OrderID INT NOT NULL REFERENCES Orders, ProductID INT NOT NULL,
  UnitPrice MONEY NOT NULL, Quantity SMALLINT NOT NULL, PRIMARY KEY (OrderID, ProductID));

INSERT INTO Customers VALUES
('ALFKI','Alfreds Futterkiste','Maria Anders','Sales Representative','Obere Str. 57','Berlin',NULL,'12209','Germany','030-0074321','030-0076545'),
('ANATR','Ana Trujillo Emparedados y helados','Ana Trujillo','Owner','Avda. de la Constitucion 2222','Mexico D.F.',NULL,'05021','Mexico','(5) 555-4729','(5) 555-3745'),
('ANTON','Antonio Moreno Taqueria','Antonio Moreno','Owner','Mataderos 2312','Mexico D.F.',NULL,'05023','Mexico','(5) 555-3932',NULL),
('AROUT','Around the Horn','Thomas Hardy','Sales Representative','120 Hanover Sq.','London',NULL,'WA1 1DP','UK','(171) 555-7788','(171) 555-6750'),
('BERGS','Berglunds snabbkop','Christina Berglund','Order Administrator','Berguvsvagen 8','Lulea',NULL,'S-958 22','Sweden','0921-12 34 65','0921-12 34 67'),
('BLAUS','Blauer See Delikatessen','Hanna Moos','Sales Representative','Forsterstr. 57','Mannheim',NULL,'68306','Germany','0621-08460','0621-08924'),
('BLONP','Blondel pere et fils','Frederique Citeaux','Marketing Manager','24, place Kleber','Strasbourg',NULL,'67000','France','88.60.15.31','88.60.15.32'),
('BOLID','Bolido Comidas preparadas','Martin Sommer','Owner','C/ Araquil, 67','Madrid',NULL,'28023','Spain','(91) 555 22 82','(91) 555 91 99'),
('BONAP','Bon app''','Laurence Lebihan','Owner','12, rue des Bouchers','Marseille',NULL,'13008','France','91.24.45.40','91.24.45.41'),
('BOTTM','Bottom-Dollar Markets','Elizabeth Lincoln','Accounting Manager','23 Tsawassen Blvd.','Tsawassen','BC','T2F 8M4','Canada','(604) 555-4729','(604) 555-3745'),
('FISSA','FISSA Fabrica Inter. Salchichas S.A.','Diego Roel','Accounting Manager','C/ Moralzarzal, 86','Madrid',NULL,'28034','Spain','(91) 555 94 44','(91) 555 55 93'),
('FRANK','Frankenversand','Peter Franken','Marketing Manager','Berliner Platz 43','Munchen',NULL,'80805','Germany','089-0877310','089-0877451');

INSERT INTO Orders VALUES
(10643,'ALFKI','1997-08-25 00:00:00','Berlin','Germany'),
(10692,'ALFKI','1997-10-03 00:00:00','Berlin','Germany'),
(10702,'ALFKI','1997-10-13 00:00:00','Berlin','Germany'),
(10835,'ALFKI','1998-01-15 00:00:00','Berlin','Germany'),
(10952,'ALFKI','1998-03-16 00:00:00','Berlin','Germany'),
(11011,'ALFKI','1998-04-09 00:00:00','Berlin','Germany'),
(10308,'ANATR','1996-09-18 00:00:00','Mexico D.F.','Mexico'),
(10331,'BONAP','1996-10-16 00:00:00','Marseille','France');

INSERT INTO [Order Details] VALUES
(10643,28,45.6,15),(10643,39,18,21),(10643,46,12,2),(10692,63,43.9,20),(10702,3,10,6),
(10702,76,18,15),(10835,59,55,15),(10835,77,13,2),(10952,6,25,16),(10952,28,45.6,2),(11011,58,13.25,40),(11011,71,21.5,20),(10308,69,28.8,1),(10308,70,12,5),(10331,54,5.9,15);

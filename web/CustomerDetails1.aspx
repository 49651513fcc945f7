<%@ Page Language="C#" Inherits="CustomerDetails1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Customer</title></head>
<body>
<form id="form1" runat="server">
    <asp:ObjectDataSource ID="CustomerDS" runat="server" TypeName="Northwind.Business.CustomerBO"
        SelectMethod="GetCustomerEnumerable" OnObjectCreating="CustomerDS_ObjectCreating">
        <SelectParameters>
            <asp:QueryStringParameter Name="custId" QueryStringField="custid" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:DetailsView ID="dvCust" runat="server" DataSourceID="CustomerDS" />
    <h3>Latest orders</h3>
    <asp:GridView ID="gvOrders" runat="server" />
    <a href="CustomerListing.aspx">Customers</a>
</form>
</body>
</html>

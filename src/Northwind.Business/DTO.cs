/*
 * Maps three tables for LINQ to SQL through attributes: Customer to Customers, Order to Orders and
 * OrderDetail to Order Details. An order reaches its lines through an association that matches
 * OrderDetail.OrderID to Order.OrderID, and an order line's key spans OrderID and ProductID. Every
 * Customer column is a string, which the customer DAO relies on when it builds one string key
 * selector for any sort column and copies properties one by one on update.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Northwind.Data.DTO
{
    /// <summary>
    /// A customer, mapped to the Customers table.
    /// </summary>
    [Table(Name = "Customers")]
    public class Customer
    {
        /// <summary>
        /// GetCustomer looks customers up by this key, and every customer page uses it as the
        /// default sort and the tie-breaker.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string CustomerID { get; set; }
        [Column] public string CompanyName { get; set; }
        [Column] public string ContactName { get; set; }
        [Column] public string ContactTitle { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string City { get; set; }
        [Column] public string Region { get; set; }
        [Column] public string PostalCode { get; set; }
        [Column] public string Country { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Fax { get; set; }
    }

    /// <summary>
    /// An order, mapped to the Orders table, with its lines.
    /// </summary>
    [Table(Name = "Orders")]
    public class Order
    {
        private EntitySet<OrderDetail> _orderDetails = new EntitySet<OrderDetail>();

        [Column(IsPrimaryKey = true)] public int OrderID { get; set; }
        [Column] public string CustomerID { get; set; }
        [Column] public DateTime? OrderDate { get; set; }
        [Column] public string ShipCity { get; set; }
        [Column] public string ShipCountry { get; set; }

        [Association(Storage = "_orderDetails", ThisKey = "OrderID", OtherKey = "OrderID")]
        public EntitySet<OrderDetail> OrderDetails
        {
            get { return _orderDetails; }
            // Assign puts the given lines into the existing set instead of replacing it, so the
            // set named as the association's storage stays the same object.
            set { _orderDetails.Assign(value); }
        }
    }

    /// <summary>
    /// An order line, mapped to the Order Details table.
    /// </summary>
    [Table(Name = "Order Details")]
    public class OrderDetail
    {
        [Column(IsPrimaryKey = true)] public int OrderID { get; set; }
        [Column(IsPrimaryKey = true)] public int ProductID { get; set; }
        [Column] public decimal UnitPrice { get; set; }
        [Column] public short Quantity { get; set; }
    }
}

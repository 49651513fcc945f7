/*
 * Exposes the three mapped tables as typed tables over a connection that the caller supplies;
 * ContextFactory builds that connection from the configured provider and connection string.
 */
using System.Data;
using System.Data.Linq;
using Northwind.Data.DTO;

namespace Northwind.Data
{
    /// <summary>
    /// LINQ to SQL context of the Northwind database.
    /// </summary>
    public class NorthwindContext : DataContext
    {
        public NorthwindContext(IDbConnection connection) : base(connection)
        {
        }

        public Table<Customer> Customers
        {
            get { return GetTable<Customer>(); }
        }

        public Table<Order> Orders
        {
            get { return GetTable<Order>(); }
        }

        public Table<OrderDetail> OrderDetails
        {
            get { return GetTable<OrderDetail>(); }
        }
    }
}

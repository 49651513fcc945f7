using System.Collections.Generic;
using Northwind.Data.DTO;

namespace Northwind.Business.Data.Dao
{
    /// <summary>
    /// Reads and stores customers.
    /// </summary>
    public interface ICustomerDao
    {
        int GetCustomerCount();

        /// <summary>
        /// Customers ordered by the Customer property that sortPropertyName names (CustomerID when
        /// it is null), skipping startRowIndex of them and returning at most maximumRows.
        /// </summary>
        List<Customer> GetCustomers(string sortPropertyName, bool ascending, int startRowIndex, int maximumRows);

        /// <summary>
        /// The customer with this id, or null.
        /// </summary>
        Customer GetCustomer(string customerId);

        void UpdateCustomer(Customer customer);

        void InsertCustomer(Customer customer);
    }
}

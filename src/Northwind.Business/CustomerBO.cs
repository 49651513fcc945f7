using System.Collections.Generic;
using Northwind.Business.DataInterfaces;
using Northwind.Data.DTO;

namespace Northwind.Business
{
    /// <summary>
    /// Customer operations of the details pages, over the configured DAO factory.
    /// </summary>
    public class CustomerBO
    {
        private readonly IDaoFactory _daoFactory;

        public CustomerBO(IDaoFactory daoFactory)
        {
            _daoFactory = daoFactory;
        }

        /// <summary>
        /// The customer as a sequence of one, empty for an unknown id, for data-bound controls.
        /// </summary>
        public IEnumerable<Customer> GetCustomerEnumerable(string custId)
        {
            Customer customer = _daoFactory.GetCustomerDao().GetCustomer(custId);
            return customer == null ? new Customer[0] : new[] { customer };
        }

        public void UpdateCustomer(Customer customer)
        {
            _daoFactory.GetCustomerDao().UpdateCustomer(customer);
        }

        /// <summary>
        /// Stores a new customer and returns its id.
        /// </summary>
        public string InsertCustomer(Customer customer)
        {
            _daoFactory.GetCustomerDao().InsertCustomer(customer);
            return customer.CustomerID;
        }
    }
}

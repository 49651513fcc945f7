using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Northwind.Business.Data.Dao;
using Northwind.Data.DTO;

namespace Northwind.Data
{
    /// <summary>
    /// Customer DAO over LINQ to SQL.
    /// </summary>
    public class DLinqCustomerDao : ICustomerDao
    {
        private const string DEFAULT_SORT_PROPERTY = "CustomerID";
        private readonly NorthwindContext _context;

        public DLinqCustomerDao(NorthwindContext context)
        {
            _context = context;
        }

        public int GetCustomerCount()
        {
            return _context.Customers.Count();
        }

        public List<Customer> GetCustomers(string sortPropertyName, bool ascending, int startRowIndex, int maximumRows)
        {
            // Every Customer column is a string, so one key selector type serves them all; the id
            // breaks ties so that pages do not overlap.
            ParameterExpression customer = Expression.Parameter(typeof(Customer), "c");
            Expression<Func<Customer, string>> key = Expression.Lambda<Func<Customer, string>>(
                Expression.Property(customer, sortPropertyName ?? DEFAULT_SORT_PROPERTY), customer);
            IOrderedQueryable<Customer> sorted = ascending
                ? _context.Customers.OrderBy(key)
                : _context.Customers.OrderByDescending(key);
            return sorted.ThenBy(c => c.CustomerID).Skip(startRowIndex).Take(maximumRows).ToList();
        }

        public Customer GetCustomer(string customerId)
        {
            return _context.Customers.SingleOrDefault(c => c.CustomerID == customerId);
        }

        public void UpdateCustomer(Customer customer)
        {
            // The customer comes from a form, not from this context: its values go onto the stored row.
            Customer stored = GetCustomer(customer.CustomerID);
            foreach (var property in typeof(Customer).GetProperties())
            {
                property.SetValue(stored, property.GetValue(customer, null), null);
            }
            _context.SubmitChanges();
        }

        public void InsertCustomer(Customer customer)
        {
            _context.Customers.InsertOnSubmit(customer);
            _context.SubmitChanges();
        }
    }
}

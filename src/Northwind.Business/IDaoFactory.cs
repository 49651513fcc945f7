using Northwind.Business.Data.Dao;

namespace Northwind.Business.DataInterfaces
{
    /// <summary>
    /// Creates the data access objects of one data access technology.
    /// </summary>
    public interface IDaoFactory
    {
        ICustomerDao GetCustomerDao();
    }
}

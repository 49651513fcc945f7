using Northwind.Business.Data.Dao;
using Northwind.Business.DataInterfaces;

namespace Northwind.Data
{
    /// <summary>
    /// DAO factory for LINQ to SQL; the default of Util.CreateFactoryInstance.
    /// </summary>
    public class DLinqDAOFactory : IDaoFactory
    {
        public ICustomerDao GetCustomerDao()
        {
            return new DLinqCustomerDao(ContextFactory.CreateDataContext());
        }
    }
}

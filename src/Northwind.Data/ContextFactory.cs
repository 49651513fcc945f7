using System.Configuration;
using System.Data.Common;

namespace Northwind.Data
{
    /// <summary>
    /// Creates contexts over the connection string "Northwind" of the configuration, through the
    /// ADO.NET provider that it names.
    /// </summary>
    public static class ContextFactory
    {
        private const string CONNECTION_STRING_NAME = "Northwind";

        public static NorthwindContext CreateDataContext()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[CONNECTION_STRING_NAME];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return new NorthwindContext(connection);
        }
    }
}

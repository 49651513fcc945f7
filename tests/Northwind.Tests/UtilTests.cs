/*
 * Checks how Util.CreateFactoryInstance picks the DAO factory from the daoFactoryType app setting.
 * Each case runs in a new application domain whose configuration file is a temporary file, because
 * each domain reads its own configuration. The result comes back as a string through the domain's
 * data.
 */
using System;
using System.IO;
using Xunit;

public class UtilTests
{
    /// <summary>
    /// Creates the factory in an application domain whose configuration holds this daoFactoryType
    /// (none for null), and returns the factory's type name or the error's message.
    /// </summary>
    private static string CreateFactoryWith(string factoryType)
    {
        string config = Path.GetTempFileName();
        File.WriteAllText(config, factoryType == null ? "<configuration />" :
            "<configuration><appSettings><add key=\"daoFactoryType\" value=\"" + factoryType + "\" /></appSettings></configuration>");
        AppDomain domain = AppDomain.CreateDomain("factory", null, new AppDomainSetup
        {
            ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
            ConfigurationFile = config
        });
        try
        {
            domain.DoCallBack(() =>
            {
                string result;
                // A failure is caught inside the domain, so the test compares only its message as
                // a string.
                try { result = Util.CreateFactoryInstance().GetType().FullName; }
                catch (Exception e) { result = e.Message; }
                AppDomain.CurrentDomain.SetData("result", result);
            });
            return (string)domain.GetData("result");
        }
        finally
        {
            // Done in finally so that neither the domain nor the temporary file outlives a
            // callback that throws.
            AppDomain.Unload(domain);
            File.Delete(config);
        }
    }

    [Theory]
    [InlineData(null)]
    [InlineData("DLinqDAOFactory")]
    [InlineData("Northwind.Data.DLinqDAOFactory")]
    public void FactoryComesFromTheSettingOrTheDefault(string factoryType)
    {
        // A missing setting, a bare type name and a full type name all give the same factory.
        Assert.Equal("Northwind.Data.DLinqDAOFactory", CreateFactoryWith(factoryType));
    }

    [Fact]
    public void UnknownFactoryTypeFails()
    {
        Assert.Equal("Unable to load NoSuchFactory from Northwind.Data", CreateFactoryWith("NoSuchFactory"));
    }
}

using System;
using System.Reflection;
using System.Configuration;
using Northwind.Business.DataInterfaces;
using System.Web.Caching;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

public static class Util
{
    private class Constants
    {
        public const string DAO_FACTORY_KEY = "daoFactoryType";
        public const string DEFAULT_FACTORY_TYPE = "Northwind.Data.DLinqDAOFactory";
        public const string FACTORY_ASSEMBLY = "Northwind.Data";
        public const string CACHED_PROP_PREFIX = "__$DTOProperty_";
    }

    /// <summary>
    /// Marshals the FormView underlying data into an object of the desired type.  This 
    /// allows the user to create data transfer objects from UI controls and to let this 
    /// routine do the transfer of user data for us.
    /// </summary>
    public static T MarshalObject<T>(FormView f) where T : new()
    {
        T dto = new T();
        Type dtoType = dto.GetType();

        string propName;
        PropertyInfo pi;

        Control ctl;
        object ctlValue;

        // Given the way that we have a DTO set up and the way that the
        // FormView is laid out, we know (hard coded) that the header for
        // the property name will be at index 0 and the control that 
        // represents the value for that label will be at the next 
        // index. Therefore, we will start at 0 and increment by 2 each
        // time through this loop and will pull out the next set of 
        // controls.
        for (int i = 0; i < f.Row.Cells[0].Controls.Count; i += 2)
        {
            // Only even positions are examined as labels. The value control is expected at the
            // following index.
            ctl = f.Row.Cells[0].Controls[i];

            if (ctl is LiteralControl)
            {
                // Formatting around the label is stripped, for example "<br/>Name: " becomes
                // "Name", which must match a public property name exactly.
                propName = (ctl as LiteralControl).Text;

                // This removes any formatting information that may have been 
                // attached to the label name that we just grabbed
                propName = Regex.Replace(propName, @"([\s:-]*(<br[ ]*/>)*)(\w+)([\s:-])+", @"$3");

                // We don't want to do any work if the property name ends up being empty
                if ((!String.IsNullOrEmpty(propName)))
                {
                    // Get the value in the Format/Text box that is defined below.  Our 
                    // assumption here is that every "value" of the property is a 
                    // TextBox.
                    pi = GetProperty(propName, dtoType);

                    // Labels with no matching property are skipped, and the paired control is left
                    // unread.
                    if (pi != null)
                    {
                        ctl = f.Row.Cells[0].Controls[i + 1];

                        // A non-TextBox value control yields null. SetValue then fails for
                        // non-nullable properties, and only string properties accept the text.
                        ctlValue = (ctl is TextBox) ? (ctl as TextBox).Text : null;

                        // Set the value of the DTO's property to that of what was retrieved 
                        // from the Format/Text box pairing
                        pi.SetValue(dto, ctlValue, null);
                    }
                }
            }
        }

        return dto;
    }

    /// <summary>
    /// Creates a new instance of the IDaoFactory implementor that the application
    /// is configured to use.
    /// </summary>
    /// <returns>DAO factory</returns>
    public static IDaoFactory CreateFactoryInstance()
    {
        // Default the factory to be DLinq.  This way we can configure the factory to
        // use by changing the type in the web's configuration file instead of going
        // through and modifying each web method to call a different "create" method 
        // providing a factory implementation
        var factoryType = ConfigurationManager.AppSettings[Constants.DAO_FACTORY_KEY];
        // A missing or empty app setting falls back to the default factory type.
        if (String.IsNullOrEmpty(factoryType))
        {
            factoryType = Constants.DEFAULT_FACTORY_TYPE;
        }

        // Create a new instance of the factory that the application is configured
        // to use
        IDaoFactory instance = null;
        try
        {
            // Loads the assembly that holds the factory implementations.
            Assembly assembly = Assembly.Load(Constants.FACTORY_ASSEMBLY);

            if (assembly != null)
            {
                // Accepts either a full type name or one relative to the factory assembly's
                // namespace, for example "DLinqDAOFactory" is tried as
                // "Northwind.Data.DLinqDAOFactory".
                Type t = assembly.GetType(factoryType);
                if (t == null)
                    t = assembly.GetType(String.Format("{0}.{1}", Constants.FACTORY_ASSEMBLY, factoryType));
                // A type that does not implement IDaoFactory makes this return null rather than
                // throw. A type that cannot be found fails inside the try block and is rethrown
                // with the type and assembly names.
                instance = Activator.CreateInstance(t) as IDaoFactory;
            }
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("Unable to load {0} from {1}", factoryType,
                Constants.FACTORY_ASSEMBLY), e);
        }

        return instance;
    }

    #region "Optimized Reflection Methods"
    /// <summary>
    /// Gets the property out of the cache if it is there. If not, it gets a reference
    /// to the property for this type and it places it into the cache for faster lookups
    /// in the future.  If the property is invalid for this type, this method returns null.
    /// </summary>
    internal static PropertyInfo GetProperty(string propName, Type type)
    {
        // The cache is application-wide and shared by all requests and types, so keys must be
        // unique per type.
        Cache cache = HttpRuntime.Cache;

        PropertyInfo pi;

        // The key includes the type so that equally named properties of
        // different types do not share a cache entry
        string key = GetKey(type.FullName + "." + propName);

        // See if the property is already in the cache
        pi = (cache[key] as PropertyInfo);

        // If it's not, then get the reference and store it into the cache
        // for future lookups
        if (pi == null)
        {
            pi = type.GetProperty(propName);
            // Misses are not cached, so an unknown property name is looked up again by reflection
            // on every call.
            if (pi != null)
            {
                cache[key] = pi;
            }
        }

        return pi;
    }

    /// <summary>
    /// Prefixes the key so entries here do not collide with other cache items.
    /// </summary>
    internal static String GetKey(string propName)
    {
        return Constants.CACHED_PROP_PREFIX + propName;
    }
    #endregion
}

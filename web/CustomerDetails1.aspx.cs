using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Northwind.Data;
using Northwind.Data.DTO;
using Northwind.Business;

public partial class CustomerDetails1 : System.Web.UI.Page
{
    private string _custId;

    /// <summary>
    /// Page Load Event
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        // Runs the base load first so Load event handlers fire before the order grid is bound.
        base.OnLoad(e);

        // create context
        NorthwindContext context = Northwind.Data.ContextFactory.CreateDataContext();

        // load the top five orders 
        var result = from o in (from o in context.Orders
                                where o.CustomerID == CustomerId
                                orderby o.OrderDate descending
                                select o).Take(5)
                      join od in context.OrderDetails on o.OrderID equals od.OrderID
                      orderby o.OrderDate descending
                      select new
                      {
                          // The join yields one row per order line, so each of the five orders
                          // appears once per product.
                          o.OrderID,
                          OrderItems = o.OrderDetails.Count,
                          AmountSpent = o.OrderDetails.Sum(ord => ord.UnitPrice * ord.Quantity),
                          ProductId = od.ProductID,
                          o.ShipCity,
                          o.ShipCountry
                      };

        // The query is not run until DataBind enumerates it.
        gvOrders.DataSource = result;
        gvOrders.DataBind();
    }

    /// <summary>
    /// Property that tells whether the url asks for a new customer
    /// </summary>
    private bool NewCustomer
    {
        get
        {
            // An id of "0" asks for a new customer, matching the link from the listing page's
            // new-customer button.
            return CustomerId == "0";
        }
    }

    /// <summary>
    /// Retrieve current customer from the url property
    /// </summary>
    private string CustomerId
    {
        get
        {
            // A set value wins; when it is null or empty the query string is read, which may
            // itself be null.
            if (!string.IsNullOrEmpty(_custId))
            {
                return _custId;
            }
            else
            {
                return Request.QueryString["custid"];
            }
        }
        set
        {
            _custId = value;
        }
    }

    protected void CustomerDS_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
    {
        // Supplies the data source with a CustomerBO built from the factory instead of letting it
        // construct one.
        CustomerBO c = new CustomerBO(Util.CreateFactoryInstance());
        e.ObjectInstance = c;
    }
}

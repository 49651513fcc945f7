using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Northwind.Data.DTO;
using Northwind.Business;
using System.Data.Linq;
 
public partial class CustomerDetails2 : System.Web.UI.Page
{
    private string _custId;

    private bool NewCustomer
    {
        // A custid of "0" in the query string means a new customer, so the form opens in Insert
        // mode.
        get{ return CustomerId == "0"; }
    }

    private string CustomerId
	{
        get
        {
            // Once an insert has set a key, it takes precedence over the query string for the rest
            // of this request.
            if (!string.IsNullOrEmpty(_custId)) { return _custId; }

            //  Pull from querystring.
            return Request.QueryString["custid"];
        }
        set { _custId = value; }
	}

    //  Expose these properities to all controls on the page.
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        //  Bind on first load.
        if (!IsPostBack)
        {
            //  Switch Mode to "Insert"
            if (NewCustomer)
            {
                fvCust.DefaultMode = FormViewMode.Insert;
            }
            else
            //  Normal flow.
            {
                fvCust.DefaultMode = FormViewMode.ReadOnly;

                // Binding happens in OnInit only on the first request; later binds come from
                // SwitchMode.
                BindDataSource();
            }
        }
    }

    
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // This block runs on every request, postbacks included, so the grid is always rebound from
        // the database.
        var context = Northwind.Data.ContextFactory.CreateDataContext();

        var orders = context.Orders
                    .Where(o => o.CustomerID == CustomerId)
                    .OrderByDescending(o => o.OrderDate)
                    .Take(5);

        // The join yields one row per order line, so an order with three lines gives three rows
        // repeating the same item count and total; Take(5) above counts the orders themselves.
        var costs = from o in orders
                    join od in context.OrderDetails on o.OrderID equals od.OrderID
                    orderby o.OrderDate descending
                    select new
                    {
                        o.OrderID,
                        OrderItems = o.OrderDetails.Count,
                        AmountSpent = o.OrderDetails.Sum(ord => ord.UnitPrice * ord.Quantity),
                        ProductId = od.ProductID,
                        o.ShipCity,
                        o.ShipCountry
                    };


        //  Bind the grid view.
        gvOrders.DataSource = costs;
        gvOrders.DataBind();
    }



    /// <summary>
    /// FormView OnModeChanging event handler.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void fvCust_ModeChanging(object sender, FormViewModeEventArgs e)
    {
        SwitchMode(e.NewMode);
    }


    /// <summary>
    /// Handle save action.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void fvCust_ItemUpdating(object sender, FormViewUpdateEventArgs e)
    {
        //  Default Marshal.
        Customer c = Util.MarshalObject<Customer>(fvCust);

        CustomerBO custBO = new CustomerBO(Util.CreateFactoryInstance());

        // When marshalling returns no customer, nothing is saved, but the form still goes back to
        // read-only.
        if(!(c is null))
        { 
            custBO.UpdateCustomer(c);
        }

        SwitchMode(FormViewMode.ReadOnly);
    }


    /// <summary>
    /// Saving a new customer.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void fvCust_ItemInserting(object sender, FormViewInsertEventArgs e)
    {
        Customer c = Util.MarshalObject<Customer>(fvCust);

        if(!(c is null))
        { 
            CustomerBO custBO = new CustomerBO(Util.CreateFactoryInstance());
            // Setting the key before the redirect means the new id is the one placed in the query
            // string.
            CustomerId = custBO.InsertCustomer(c);

            //  Treat the inserted record like it is an edit and not a new record.
            //  The user will now have a "Primary Key" associated with the record.
            Response.Redirect("CustomerDetails2.aspx?custid=" + CustomerId);
        }
    }


    private void SwitchMode(FormViewMode mode)
    {
        //  Set the mode of this form.
        fvCust.ChangeMode(mode);

        //  When edit mode is done Re-bind or else the data will be stale.
        //  Rebind when read only, so we get the data that was just committed.
        if (mode != FormViewMode.Insert)
        {
            BindDataSource();
        }
    }


    private void BindDataSource()
    {
        BindDataSource(CustomerId);
    }

    /// <summary>
    /// Query for a customer reserved per page.
    /// </summary>
    private void BindDataSource(string custId)
    {
        CustomerBO custBO = new CustomerBO(Util.CreateFactoryInstance());

        fvCust.DataSource = custBO.GetCustomerEnumerable(custId);
        fvCust.DataBind();
    }
}

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq.Expressions;
using Northwind.Data.DTO;
using Northwind.Business;

public partial class CustomerListing : BasePage
{
    /// <summary>
    /// Starts false on each request, so the first data row links to CustomerDetails2, the second to
    /// CustomerDetails1, and so on.
    /// </summary>
    private bool linkToDetails1;

    /// <summary>
    /// This buttons send the user to the details page to create a new customer instead 
    /// of them updating an existing one
    /// </summary>
    protected void btnNewCust_Click(object sender, EventArgs e)
    {
        // The id 0 tells the details page to create rather than edit.
        Response.Redirect("CustomerDetails2.aspx?custid=0");
    }

    protected void CustomersDS_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
    {
        CustomerBO c = new CustomerBO(Util.CreateFactoryInstance());
        e.ObjectInstance = c;
    }

    /// <summary>
    /// Wire up each line item to a different details page (alternating)
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            HyperLink hyperlink = e.Row.FindControl("lnkDetails") as HyperLink;
            Customer customer = e.Row.DataItem as Customer;

            if (hyperlink != null && customer != null)
            {
                hyperlink.NavigateUrl = string.Format("CustomerDetails{0}.aspx?custid={1}",
                    linkToDetails1 ? 1 : 2,
                    customer.CustomerID);
                // Toggled only for rows that got a link, so skipped rows do not break the
                // alternation.
                linkToDetails1 = !linkToDetails1;
            }
        }
    }
}

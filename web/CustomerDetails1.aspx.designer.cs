// Controls of CustomerDetails1.aspx.
public partial class CustomerDetails1 {
    protected global::System.Web.UI.WebControls.GridView gvOrders;
}

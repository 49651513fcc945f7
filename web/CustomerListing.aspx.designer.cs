// Controls of CustomerListing.aspx.
public partial class CustomerListing {
    protected global::System.Web.UI.WebControls.GridView grd;
    protected global::System.Web.UI.WebControls.ImageButton imgF;
    protected global::System.Web.UI.WebControls.ImageButton imgP;
    protected global::System.Web.UI.WebControls.ImageButton imgN;
    protected global::System.Web.UI.WebControls.ImageButton imgL;
    protected global::System.Web.UI.WebControls.Label lblPageIndex;
    protected global::System.Web.UI.WebControls.Label lblTotalPages;
    protected global::System.Web.UI.WebControls.Label lblTotalCustomers;
}

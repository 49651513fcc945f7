using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Northwind.Business.Data.Dao;
using Northwind.Data.DTO;
using Northwind.Presentation;
using Northwind.Presentation.ViewInterfaces;

/// <summary>
///     View for DefaultPage Task. Displays a paged list of Customers.
/// </summary>
public partial class CustomerListing : BasePage, IViewCustomerListing {
    private bool _pageIndexChanged;
    private ListCustomersPresenter _presenter;

    /// <summary>
    ///     Property accessor that returns whether paging is enabled
    /// </summary>
    public bool IsPagingEnabled => grd.AllowPaging;

    /// <summary>
    ///     Page size classes using this view.
    /// </summary>
    public int PageSize {
        get => grd.PageSize;
        set => grd.PageSize = value;
    }

    /// <summary>
    ///     Property accessor for the view state based Page Index values
    /// </summary>
    public int CurrentPageIndex {
        // Before any value is stored this reads 0, because Convert.ToInt32 turns null into 0.
        get => Convert.ToInt32(ViewState[Constants.CURR_PAGE_INDEX_VS_KEY]);
        set {
            ViewState[Constants.CURR_PAGE_INDEX_VS_KEY] = value;
            // The index is zero-based, and the label shows it as a one-based page number.
            DisplayCurrentPageIndex(value);
        }
    }

    /// <summary>
    ///     Property accessor for the view state based search text stored as a sorting expression
    /// </summary>
    public string SortPropertyName {
        get => ViewState[Constants.SORT_EXP_VS_KEY] as string;
        set => ViewState[Constants.SORT_EXP_VS_KEY] = value;
    }

    /// <summary>
    ///     Property accessor for the view state based search text stored as the last sorting expression
    /// </summary>
    public string PrevSortPropertyName {
        get => ViewState[Constants.PREV_SORT_EXP_VS_KEY] as string;
        set => ViewState[Constants.PREV_SORT_EXP_VS_KEY] = value;
    }

    /// <summary>
    ///     Property accessor for the view state based whether the search results needed in ascending or descending order
    /// </summary>
    public bool SortAscending {
        get {
            var val = ViewState[Constants.SORT_DIR_VS_KEY];
            // No stored value yet means ascending, so the first sort runs ascending.
            return (val is null) || Convert.ToBoolean(val);
        }
        set => ViewState[Constants.SORT_DIR_VS_KEY] = value;
    }

    /// <summary>
    ///     Total Customers
    /// </summary>
    public int TotalCustomers {
        get => Convert.ToInt32(ViewState[Constants.CUST_COUNT_VS_KEY]);
        set {
            ViewState[Constants.CUST_COUNT_VS_KEY] = value;
            // The stored count must be written first, since TotalPages reads it back from view
            // state to work out the page count.
            DisplayTotalCustomerPages(TotalPages);
            DisplayCustomersCount(value);
        }
    }

    /// <summary>
    ///     Display Current Page Number To User
    /// </summary>
    private void DisplayCurrentPageIndex(int value) => lblPageIndex.Text = (value + 1).ToString();

    /// <summary>
    ///     Display Customers Count To User
    /// </summary>
    private void DisplayCustomersCount(int value) => lblTotalCustomers.Text = value.ToString();

    /// <summary>
    ///     Display Total Customer Pages
    /// </summary>
    private void DisplayTotalCustomerPages(int value) => lblTotalPages.Text = value.ToString();

    private int TotalPages {
        get {
            var totalCustomers = TotalCustomers;
            // Rounds up so a partial last page counts, e.g. 45 customers at 20 per page give 2
            // full pages plus 1 for the remaining 5, so 3; 40 customers give exactly 2.
            return totalCustomers % PageSize != 0 ? totalCustomers / PageSize + 1 : totalCustomers / PageSize;
        }
    }

    public ListCustomersPresenter Presenter {
        get => _presenter;
        set => _presenter = value;
    }

    public bool PageIndexChanged {
        get => _pageIndexChanged;
        set => _pageIndexChanged = value;
    }

    /// <summary>
    ///     Display Customer Data to User
    /// </summary>
    public void DisplayData(IEnumerable<Customer> dataSource) {
        grd.DataSource = dataSource;
        grd.DataBind();
    }

    /// <summary>
    ///     Display just one customer
    /// </summary>
    /// <param name="dataSource"></param>
    public void DisplayData(Customer dataSource) {
        var cusList = new List<Customer>();
        cusList.Add(dataSource);
        DisplayData(cusList);
    }

    /// <summary>
    ///     Initialize Customer List View
    /// </summary>
    public void InitializeView() {
        // Resets to the first page before the presenter loads data, so the first display starts at
        // page one.
        CurrentPageIndex = 0;

        Presenter.InitializeView();
    }

    /// <summary>
    ///     Initialize The Presenter.
    /// </summary>
    protected override void CreatePresenters() {
        // Built with this page as its view; InitializeView and the paging handlers all call
        // through this instance.
        _presenter = new ListCustomersPresenter(this, DaoFactory);
    }

    protected override void InitializeViews() {
        //Handle Paging Events
        CommandEventHandler pagerButtonClick = (sender, e) => {
            // Works on a copy so view state and the page label change only once the new index is
            // settled.
            var newPageIndex = CurrentPageIndex;
            // Set before the presenter call below so it can tell this request came from paging.
            PageIndexChanged = true;
            switch (e.CommandName) {
                case "first":
                    CurrentPageIndex = 0;
                    break;
                case "prev":
                    // Going back from the first page keeps the index at 0.
                    if (--newPageIndex >= 0)
                        CurrentPageIndex = newPageIndex;
                    else
                        CurrentPageIndex = 0;
                    break;
                case "next":
                    // Stepping onto TotalPages or beyond would go past the last page, so the index
                    // stays where it is, e.g. with 3 pages index 2 stays 2, and with none 0 stays 0.
                    if (++newPageIndex < TotalPages)
                        CurrentPageIndex = newPageIndex;
                    else
                        CurrentPageIndex = newPageIndex - 1;
                    break;
                case "last":
                    // With no customers there are no pages, and the index stays on the first.
                    CurrentPageIndex = Math.Max(TotalPages - 1, 0);
                    break;
            }

            Presenter.ShowCurrentPage();
        };

        //Pager Arrow Button Event Handlers
        imgF.Command += pagerButtonClick;
        imgL.Command += pagerButtonClick;
        imgN.Command += pagerButtonClick;
        imgP.Command += pagerButtonClick;

        //GridView Page update Event Handler
        grd.PageIndexChanging += (sender, e) => {
            // The grid's own pager goes through the same index property, so view state and the
            // label stay in step with the arrow buttons.
            CurrentPageIndex = e.NewPageIndex;
            Presenter.ShowCurrentPage();
        };
        //GridView Column Sort Event Handler
        grd.Sorting += (sender, e) => {
            // Only the column is stored here. The direction and previous column are left for the
            // presenter to read and update.
            SortPropertyName = e.SortExpression;
            Presenter.ShowCurrentPage();
        };
    }

    protected override List<IBaseView> Views {
        get {
            var ret = new List<IBaseView>();
            // This page is the only view it registers.
            ret.Add(this);
            return ret;
        }
    }

    private class Constants {
        //view state keys to hold sorting properties values
        internal const string SORT_EXP_VS_KEY = "sCustomerListing";
        internal const string PREV_SORT_EXP_VS_KEY = "pCustomerListing";
        internal const string SORT_DIR_VS_KEY = "dCustomerListing";
        internal const string CURR_PAGE_INDEX_VS_KEY = "currPageIndex";
        internal const string CUST_COUNT_VS_KEY = "custCount";
    }
}

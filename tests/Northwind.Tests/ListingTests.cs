/*
 * Drives the customer listing over HTTP: the first page and its counters, the arrow image buttons,
 * header sorting, the links to the details pages and the new-customer button. The shared fixture's
 * database holds twelve customers, so five to a page gives three pages of 5, 5 and 2 rows.
 */
using Xunit;

public class ListingTests : IClassFixture<Site>
{
    private readonly Site _site;

    public ListingTests(Site site)
    {
        _site = site;
    }

    /// <summary>
    /// A header click reaches the server as a postback whose event target is the grid and whose
    /// argument is Sort$ followed by the column.
    /// </summary>
    private Page Sort(Page page, string column) => _site.Post(page, "__EVENTTARGET", "grd", "__EVENTARGUMENT", "Sort$" + column);

    [Fact]
    public void ShowsTheFirstPageWithItsCounts()
    {
        Page page = _site.Get("CustomerListing.aspx");
        Assert.Equal(new[] { "ALFKI", "ANATR", "ANTON", "AROUT", "BERGS" }, page.CustomerIds);
        // 12 customers at 5 to a page give 3 pages, and the page index is shown counting from 1.
        Assert.Equal(new[] { "1", "3", "12" },
            new[] { page.Label("lblPageIndex"), page.Label("lblTotalPages"), page.Label("lblTotalCustomers") });
    }

    [Fact]
    public void ArrowsMoveThroughThePages()
    {
        // imgN moves forward one page, imgL jumps to the last page, whose two rows are the 11th
        // and 12th customers, imgP moves back one page, and imgF returns to the first page.
        Page page = _site.Click(_site.Get("CustomerListing.aspx"), "imgN");
        Assert.Equal("2", page.Label("lblPageIndex"));
        Assert.Equal("BLAUS", page.CustomerIds[0]);
        page = _site.Click(page, "imgL");
        Assert.Equal(new[] { "FISSA", "FRANK" }, page.CustomerIds);
        page = _site.Click(page, "imgP");
        Assert.Equal("2", page.Label("lblPageIndex"));
        page = _site.Click(page, "imgF");
        Assert.Equal("1", page.Label("lblPageIndex"));
        Assert.Equal("ALFKI", page.CustomerIds[0]);
    }

    [Fact]
    public void PrevOnTheFirstPageAndNextOnTheLastStayPut()
    {
        Page page = _site.Click(_site.Get("CustomerListing.aspx"), "imgP");
        Assert.Equal("1", page.Label("lblPageIndex"));
        Assert.Equal("ALFKI", page.CustomerIds[0]);
        // Last, then Next: on page 3 of 3, Next leaves the index where it is.
        page = _site.Click(_site.Click(page, "imgL"), "imgN");
        Assert.Equal("3", page.Label("lblPageIndex"));
        Assert.Equal(new[] { "FISSA", "FRANK" }, page.CustomerIds);
    }

    [Fact]
    public void WithNoCustomersNextAndLastStayOnTheFirstPage()
    {
        // A Site of its own keeps the emptied tables away from the shared fixture; order lines go
        // before orders and orders before customers, the reverse of the order in which they refer
        // to each other.
        using (var site = new Site())
        {
            site.Execute("DELETE FROM [Order Details]; DELETE FROM Orders; DELETE FROM Customers;");
            Page page = site.Get("CustomerListing.aspx");
            // Zero customers give zero pages, yet Next and Last still leave the index at 1.
            Assert.Equal("0", page.Label("lblTotalPages"));
            foreach (string arrow in new[] { "imgN", "imgL" })
            {
                Assert.Equal("1", site.Click(page, arrow).Label("lblPageIndex"));
            }
        }
    }

    [Fact]
    public void AHeaderSortsAndTheSameHeaderAgainReverses()
    {
        Page page = Sort(_site.Get("CustomerListing.aspx"), "Country");
        // Ascending by Country; customers with the same country follow CustomerID order because of
        // the DAO's tie-breaker.
        Assert.Equal(new[] { "BOTTM", "BLONP", "BONAP", "ALFKI", "BLAUS" }, page.CustomerIds);
        page = Sort(page, "Country");
        // Sorting by the same column again switches to descending, because the presenter reverses
        // the direction when the sort column equals the previous one.
        Assert.Equal(new[] { "AROUT", "BERGS", "BOLID", "FISSA", "ANATR" }, page.CustomerIds);
    }

    [Fact]
    public void PagingKeepsTheSortOrder()
    {
        Page page = _site.Click(Sort(Sort(_site.Get("CustomerListing.aspx"), "Country"), "Country"), "imgN");
        // Page 2 of the descending order: a page change skips the presenter's toggle, so the
        // direction stays as it was.
        Assert.Equal(new[] { "ANTON", "ALFKI", "BLAUS", "FRANK", "BLONP" }, page.CustomerIds);
    }

    [Fact]
    public void DetailsLinksAlternateBetweenTheDetailsPages()
    {
        // Rows alternate between the pages: the first row links to CustomerDetails2, the second to
        // CustomerDetails1, and so on.
        Assert.Equal(new[]
            {
                "CustomerDetails2.aspx?custid=ALFKI", "CustomerDetails1.aspx?custid=ANATR", "CustomerDetails2.aspx?custid=ANTON",
                "CustomerDetails1.aspx?custid=AROUT", "CustomerDetails2.aspx?custid=BERGS"
            },
            _site.Get("CustomerListing.aspx").Matches("href=\"(CustomerDetails[^\"]*)\""));
    }

    [Fact]
    public void NewCustomerOpensTheInsertPage()
    {
        Page page = _site.Post(_site.Get("CustomerListing.aspx"), "btnNewCust", "New customer");
        // The button redirects to the details page with custid 0, which opens it for insert.
        Assert.EndsWith("CustomerDetails2.aspx?custid=0", page.Location);
    }
}

/*
 * Drives both customer details pages over HTTP through one Site that all tests of the class share,
 * so a change made by one test stays in the database for the others. The tests that write
 * therefore use customers that no other test here reads. They cover display, read-only mode, an
 * unknown id, edit, cancel and insert.
 */
using System.Linq;
using Xunit;

public class DetailsTests : IClassFixture<Site>
{
    private readonly Site _site;

    public DetailsTests(Site site)
    {
        _site = site;
    }

    [Fact]
    public void BothDetailsPagesShowTheCustomerAndTheLinesOfItsLatestFiveOrders()
    {
        foreach (string details in new[] { "CustomerDetails1", "CustomerDetails2" })
        {
            Page page = _site.Get(details + ".aspx?custid=ALFKI");
            Assert.Contains("Alfreds Futterkiste", page.Html);
            // The grid has a row for each order line, so the five orders fill 9 rows and their ids
            // repeat until Distinct keeps each once, in the order the grid shows them.
            Assert.Equal(9, page.Rows("gvOrders"));
            Assert.Equal(new[] { "11011", "10952", "10835", "10702", "10692" }, page.Matches(@"<tr>\s*<td>(\d+)</td><td>\d+</td>").Distinct());
        }
    }

    [Fact]
    public void Details2ShowsTheCustomerReadOnlyWithItsOrders()
    {
        Page page = _site.Get("CustomerDetails2.aspx?custid=ANATR");
        Assert.Contains("CompanyName: Ana Trujillo Emparedados y helados", page.Html);
        // On the first request the form has no text input, so it opens read-only rather than in
        // edit mode.
        Assert.DoesNotContain("type=\"text\"", page.Html);
        Assert.Equal(2, page.Rows("gvOrders"));
    }

    [Fact]
    public void UnknownCustomerShowsNoCustomerAndNoOrders()
    {
        foreach (string details in new[] { "CustomerDetails1", "CustomerDetails2" })
        {
            Page page = _site.Get(details + ".aspx?custid=XXXXX");
            // For an unknown id, neither the form nor the orders grid renders a data cell or an
            // Edit button.
            Assert.DoesNotContain("<td>", page.Html);
            Assert.DoesNotContain("Edit", page.Html);
        }
    }

    [Fact]
    public void EditAndUpdateSaveTheCustomer()
    {
        // Posting a button's name and value is how the server tells which button was pressed; the
        // edit form then holds the stored company name.
        Page page = _site.Post(_site.Get("CustomerDetails2.aspx?custid=ANTON"), "fvCust$EditButton", "Edit");
        Assert.Equal("Antonio Moreno Taqueria", page.Inputs()["fvCust$CompanyName"]);
        page = _site.Post(page, "fvCust$CompanyName", "Antonio Updated", "fvCust$UpdateButton", "Update");
        Assert.Contains("CompanyName: Antonio Updated<br />", page.Html);
        Assert.Contains("ContactName: Antonio Moreno<br />", page.Html);
        // A fresh request reads the customer again, so the change was stored and not just echoed
        // back from the post.
        Assert.Contains("CompanyName: Antonio Updated<br />", _site.Get("CustomerDetails2.aspx?custid=ANTON").Html);
    }

    [Fact]
    public void CancelLeavesTheCustomerUnchanged()
    {
        Page page = _site.Post(_site.Get("CustomerDetails2.aspx?custid=BOLID"), "fvCust$EditButton", "Edit");
        page = _site.Post(page, "fvCust$CompanyName", "Not saved", "fvCust$CancelButton", "Cancel");
        Assert.Contains("CompanyName: Bolido Comidas preparadas<br />", page.Html);
        Assert.DoesNotContain("Not saved", _site.Get("CustomerDetails2.aspx?custid=BOLID").Html);
    }

    [Fact]
    public void InsertStoresTheCustomerAndOpensItsDetails()
    {
        int count = int.Parse(_site.Get("CustomerListing.aspx").Label("lblTotalCustomers"));
        // custid=0 opens the form for insert, and the new id comes from the form field.
        Page page = _site.Post(_site.Get("CustomerDetails2.aspx?custid=0"),
            "fvCust$CustomerID", "NEWCO", "fvCust$CompanyName", "New Company", "fvCust$InsertButton", "Insert");
        // Site does not follow redirects, so Location shows that the insert sends the browser to
        // the details page of the id that the form gave.
        Assert.EndsWith("CustomerDetails2.aspx?custid=NEWCO", page.Location);
        Assert.Contains("CompanyName: New Company<br />", _site.Get("CustomerDetails2.aspx?custid=NEWCO").Html);
        // The listing's count rises by one, so the new row landed in the table that the listing
        // counts.
        Assert.Equal((count + 1).ToString(), _site.Get("CustomerListing.aspx").Label("lblTotalCustomers"));
    }
}

<%@ Page Language="C#" Inherits="CustomerListing" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Customers</title></head>
<body>
<form id="form1" runat="server">
    <asp:GridView ID="grd" runat="server" AllowPaging="true" PageSize="5" AllowSorting="true"
        AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound">
        <Columns>
            <asp:BoundField DataField="CustomerID" HeaderText="ID" SortExpression="CustomerID" />
            <asp:BoundField DataField="CompanyName" HeaderText="Company" SortExpression="CompanyName" />
            <asp:BoundField DataField="ContactName" HeaderText="Contact" SortExpression="ContactName" />
            <asp:BoundField DataField="City" HeaderText="City" SortExpression="City" />
            <asp:BoundField DataField="Country" HeaderText="Country" SortExpression="Country" />
            <asp:TemplateField>
                <ItemTemplate><asp:HyperLink ID="lnkDetails" runat="server" Text="Details" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ImageButton ID="imgF" runat="server" CommandName="first" AlternateText="|&lt;" />
    <asp:ImageButton ID="imgP" runat="server" CommandName="prev" AlternateText="&lt;" />
    Page <asp:Label ID="lblPageIndex" runat="server" /> of <asp:Label ID="lblTotalPages" runat="server" />
    <asp:ImageButton ID="imgN" runat="server" CommandName="next" AlternateText="&gt;" />
    <asp:ImageButton ID="imgL" runat="server" CommandName="last" AlternateText="&gt;|" />
    (<asp:Label ID="lblTotalCustomers" runat="server" /> customers)
    <asp:Button ID="btnNewCust" runat="server" Text="New customer" OnClick="btnNewCust_Click" />
</form>
</body>
</html>

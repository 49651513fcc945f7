<%@ Page Language="C#" Inherits="CustomerDetails2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Customer</title></head>
<body>
<form id="form1" runat="server">
    <%-- The edit and insert templates hold label and TextBox pairs, as Util.MarshalObject reads them. --%>
    <asp:FormView ID="fvCust" runat="server" OnModeChanging="fvCust_ModeChanging"
        OnItemUpdating="fvCust_ItemUpdating" OnItemInserting="fvCust_ItemInserting">
        <ItemTemplate>
            CustomerID: <%# HttpUtility.HtmlEncode(Eval("CustomerID")) %><br />
            CompanyName: <%# HttpUtility.HtmlEncode(Eval("CompanyName")) %><br />
            ContactName: <%# HttpUtility.HtmlEncode(Eval("ContactName")) %><br />
            ContactTitle: <%# HttpUtility.HtmlEncode(Eval("ContactTitle")) %><br />
            Address: <%# HttpUtility.HtmlEncode(Eval("Address")) %><br />
            City: <%# HttpUtility.HtmlEncode(Eval("City")) %><br />
            Region: <%# HttpUtility.HtmlEncode(Eval("Region")) %><br />
            PostalCode: <%# HttpUtility.HtmlEncode(Eval("PostalCode")) %><br />
            Country: <%# HttpUtility.HtmlEncode(Eval("Country")) %><br />
            Phone: <%# HttpUtility.HtmlEncode(Eval("Phone")) %><br />
            Fax: <%# HttpUtility.HtmlEncode(Eval("Fax")) %>
            <br /><asp:Button ID="EditButton" runat="server" CommandName="Edit" Text="Edit" />
        </ItemTemplate>
        <EditItemTemplate>
            CustomerID: <asp:TextBox ID="CustomerID" runat="server" ReadOnly="true" Text='<%# Bind("CustomerID") %>' />
            <br />CompanyName: <asp:TextBox ID="CompanyName" runat="server" Text='<%# Bind("CompanyName") %>' />
            <br />ContactName: <asp:TextBox ID="ContactName" runat="server" Text='<%# Bind("ContactName") %>' />
            <br />ContactTitle: <asp:TextBox ID="ContactTitle" runat="server" Text='<%# Bind("ContactTitle") %>' />
            <br />Address: <asp:TextBox ID="Address" runat="server" Text='<%# Bind("Address") %>' />
            <br />City: <asp:TextBox ID="City" runat="server" Text='<%# Bind("City") %>' />
            <br />Region: <asp:TextBox ID="Region" runat="server" Text='<%# Bind("Region") %>' />
            <br />PostalCode: <asp:TextBox ID="PostalCode" runat="server" Text='<%# Bind("PostalCode") %>' />
            <br />Country: <asp:TextBox ID="Country" runat="server" Text='<%# Bind("Country") %>' />
            <br />Phone: <asp:TextBox ID="Phone" runat="server" Text='<%# Bind("Phone") %>' />
            <br />Fax: <asp:TextBox ID="Fax" runat="server" Text='<%# Bind("Fax") %>' />
            <br /><asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Update" />
            <asp:Button ID="CancelButton" runat="server" CommandName="Cancel" Text="Cancel" />
        </EditItemTemplate>
        <InsertItemTemplate>
            CustomerID: <asp:TextBox ID="CustomerID" runat="server" />
            <br />CompanyName: <asp:TextBox ID="CompanyName" runat="server" />
            <br />ContactName: <asp:TextBox ID="ContactName" runat="server" />
            <br />ContactTitle: <asp:TextBox ID="ContactTitle" runat="server" />
            <br />Address: <asp:TextBox ID="Address" runat="server" />
            <br />City: <asp:TextBox ID="City" runat="server" />
            <br />Region: <asp:TextBox ID="Region" runat="server" />
            <br />PostalCode: <asp:TextBox ID="PostalCode" runat="server" />
            <br />Country: <asp:TextBox ID="Country" runat="server" />
            <br />Phone: <asp:TextBox ID="Phone" runat="server" />
            <br />Fax: <asp:TextBox ID="Fax" runat="server" />
            <br /><asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Insert" />
        </InsertItemTemplate>
    </asp:FormView>
    <h3>Latest orders</h3>
    <asp:GridView ID="gvOrders" runat="server" />
    <a href="CustomerListing.aspx">Customers</a>
</form>
</body>
</html>

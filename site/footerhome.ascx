<%@ Control Language="C#" AutoEventWireup="true" Inherits="footerhome" %>
<div class="footer">
    <asp:Label ID="lbl_CompanyName" runat="server" />
    <asp:Label ID="lbl_Address" runat="server" />
    <asp:HyperLink ID="lnk_website" runat="server" Target="_blank" />
    <a id="lnk_ContactUs" runat="server">Contact Us</a>
</div>

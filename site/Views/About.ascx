<%@ Control Language="C#" AutoEventWireup="true" Inherits="Views_About" %>
<div class="about">
    <p><asp:Label ID="lbl_Version" runat="server" /></p>
    <p><asp:Label ID="lbl_LicenseKey" runat="server" /></p>
    <p><asp:Label ID="lbl_ActivationCode" runat="server" /></p>
    <p><asp:Label ID="lbl_DeviceCount" runat="server" /></p>
    <p><asp:Label ID="lbl_EmployeeCount" runat="server" /></p>
</div>

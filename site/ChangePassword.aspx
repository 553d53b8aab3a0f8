<%@ Page Language="C#" AutoEventWireup="true" Inherits="ChangePassword" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Change Password</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ChangePasswordDialog" runat="server" Title="Change Password" VisibleOnPageLoad="true">
            <ContentTemplate>
                <p>Old Password <asp:TextBox ID="txt_OldPassword" runat="server" TextMode="Password" /></p>
                <p>New Password <asp:TextBox ID="txt_NewPassword" runat="server" TextMode="Password" /></p>
                <p>Confirm Password <asp:TextBox ID="txt_ConfirmPassword" runat="server" TextMode="Password" /></p>
                <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                   <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

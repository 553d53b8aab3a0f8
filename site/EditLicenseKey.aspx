<%@ Page Language="C#" AutoEventWireup="true" Inherits="EditLicenseKey" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Edit License Key</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="EditLicenseDialog" runat="server" Title="Edit License Key" VisibleOnPageLoad="true">
            <ContentTemplate>
                <p>Activation Code <asp:TextBox ID="txt_ActivationCode" runat="server" ReadOnly="true" /></p>
                <p>License Key <asp:TextBox ID="txt_LicenseKey" runat="server" Width="400px" /></p>
                <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                   <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

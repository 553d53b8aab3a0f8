<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditCompanyDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Company Details</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <fieldset>
            <legend>Company Details</legend>
            <p>Company Name<br /><asp:TextBox ID="txt_CompanyName" runat="server" MaxLength="50" /></p>
            <p>Short Name<br /><asp:TextBox ID="txt_ShortName" runat="server" MaxLength="50" /></p>
            <p>Address<br /><asp:TextBox ID="txt_Address" runat="server" TextMode="MultiLine" /></p>
            <p>e-Mail<br /><asp:TextBox ID="txt_eMail" runat="server" /></p>
            <p>Website<br /><asp:TextBox ID="txt_WebSite" runat="server" /></p>
            <p><asp:CheckBox ID="chk_IsAutoGenerateEmpCode" runat="server" Text="Auto-generate employee code" />
                Employee code prefix <asp:TextBox ID="txt_EmpCodePrefix" runat="server" MaxLength="50" /></p>
            <p>Prefix <asp:TextBox ID="txt_Prefix" runat="server" MaxLength="50" /> Length <asp:TextBox ID="txt_Length" runat="server" MaxLength="50" /></p>
            <p><asp:CheckBox ID="chk_CompanyIsVisible" runat="server" Text="Visible" Checked="true" /></p>
            <p>Logo<br /><asp:Image ID="Img_Company" runat="server" AlternateText="" /><br />
                <telerik:RadAsyncUpload ID="dlFileName" runat="server" /></p>
            <asp:HiddenField ID="hdn_oldCompanySNme" runat="server" />
            <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        </fieldset>
    </form>
</body>
</html>

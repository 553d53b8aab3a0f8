<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Import Employee Details</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" VisibleOnPageLoad="true">
            <ContentTemplate>
                <asp:Label ID="Label1" runat="server" Text="CSV file" />
                <telerik:RadAsyncUpload ID="fleup_Path" runat="server" AllowedFileExtensions="csv" />
                <asp:HyperLink ID="lnk_FileFormat" runat="server" Text="File format" />
                <telerik:RadButton ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                <div id="RadProgess" runat="server"><telerik:RadProgressArea ID="RadProgressArea1" runat="server" /></div>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

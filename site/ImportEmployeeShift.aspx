<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeShift" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Shift</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Shift" VisibleOnPageLoad="true">
                    <ContentTemplate>
                        <p><asp:Label ID="Label1" runat="server" Text="CSV file, one assignment a line: EmployeeCode,ShiftCode,FromDate,ToDate (yyyy-MM-dd)" />
                           <asp:HyperLink ID="lnk_FileFormat" runat="server" NavigateUrl="CSV File Formats/EmployeeShift.csv" Text="File format" /></p>
                        <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
                        <telerik:RadButton ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                        <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                    </ContentTemplate>
                </telerik:RadWindow>
            </Windows>
        </telerik:RadWindowManager>
    </form>
</body>
</html>

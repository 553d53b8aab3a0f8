<%@ Page Language="C#" AutoEventWireup="true" Inherits="CheckMissedDeviceLogs" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Check Missed Device Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="ImportDialog" runat="server" Title="Check Missed Device Logs" VisibleOnPageLoad="true">
                    <ContentTemplate>
                        <p>Device log file, one punch a line: EmployeeCodeInDevice [tab] LogDate</p>
                        Device <asp:DropDownList ID="drp_Device" runat="server" /><br />
                        <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
                        <telerik:RadButton ID="btn_Import" runat="server" Text="Check" OnClick="btn_Import_OnClick" />
                        <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                    </ContentTemplate>
                </telerik:RadWindow>
            </Windows>
        </telerik:RadWindowManager>
    </form>
</body>
</html>

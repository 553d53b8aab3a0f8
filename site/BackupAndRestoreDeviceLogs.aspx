<%@ Page Language="C#" AutoEventWireup="true" Inherits="BackupAndRestoreDeviceLogs" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Backup Device Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="ImportDialog" runat="server" Title="Backup Log Records from DB" VisibleOnPageLoad="true">
                    <ContentTemplate>
                        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
                        To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
                        <asp:CheckBox ID="chk_ClearLogRecords" runat="server" Text="Clear the exported log records from the database" /><br />
                        <telerik:RadButton ID="btn_Export" runat="server" Text="Export" OnClick="btn_Export_OnClick" />
                        <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                    </ContentTemplate>
                </telerik:RadWindow>
            </Windows>
        </telerik:RadWindowManager>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeLeaveEntries" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Leave Entries</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Leave Entries" VisibleOnPageLoad="true">
                    <ContentTemplate>
                        <p>CSV file with a header line, one leave a line: EmployeeCode,LeaveStatus (1.00 full day or 0.50 half day),LeaveTypeCode,FromDate (dd/MM/yyyy),ToDate (dd/MM/yyyy),IsApproved (true/false),ApprovedBy,Remarks,Reason,Session (All, First or Second)</p>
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

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeOutDoorEntries" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee OutDoor Entries</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee OutDoor Entries" VisibleOnPageLoad="true">
                    <ContentTemplate>
                        <p>CSV file with a header line, one entry a line: EmployeeCode,FromDate (dd/MM/yyyy),ToDate (dd/MM/yyyy),BeginTime (HH:mm),EndTime (HH:mm),IsApproved (true/false),ApprovedBy,Remarks,LastModifiedBy,Session (All, First or Second)</p>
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

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeLeaveBalance" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Leave Balance</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="RadWindow_ImportLeaves" runat="server" Title="Import Employee Leave Balance" VisibleOnPageLoad="true">
                    <ContentTemplate>
                        <p>CSV file: a header line EmployeeCode,&lt;LeaveTypeCode&gt;,&lt;LeaveTypeCode&gt;... then one employee a line: EmployeeCode,balance,balance...</p>
                        <p>Year <asp:DropDownList ID="drp_Year" runat="server" /> <asp:CheckBox ID="chk_IsOverride" runat="server" Text="Override the current balance" /></p>
                        <p><asp:Label ID="lbl_msg" runat="server" /></p>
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

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ReportingManagerList" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Reporting Managers</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <h3><asp:Label ID="lbl_Employeecods" runat="server" /></h3>
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_Employee_NeedDataSource" OnDeleteCommand="Grid_Employee_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeId" AutoGenerateColumns="false" NoMasterRecordsText="No reporting managers.">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="EmployeeId" DataField="EmployeeId" HeaderText="Id" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridTemplateColumn UniqueName="DeleteColumn">
                        <ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Remove" ImageUrl="~/Images/delete.png" OnClientClick="return confirm('Remove this reporting manager?');" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesShift" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees Shift</title>
    <script type="text/javascript">
        function ShowAssignEmployeeShift() { window.radopen("AssignEmployeeShift.aspx", "AssignEmployeeShift"); return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AssignEmployeeShift" runat="server" Title="Assign Employee Shift" NavigateUrl="AssignEmployeeShift.aspx" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeShift" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowFilteringByColumn="true" PageSize="50" AllowSorting="true"
            OnNeedDataSource="Grid_EmployeeShift_NeedDataSource" OnItemDataBound="Grid_EmployeeShift_ItemDataBound" OnItemCreated="RadGrid_ItemCreated"
            OnUpdateCommand="Grid_EmployeeShift_UpdateCommand" OnDeleteCommand="Grid_EmployeeShift_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeShiftId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Assign Employee Shift" OnClientClick="return ShowAssignEmployeeShift();" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="ShiftCode" DataField="ShiftCode" HeaderText="Shift" />
                    <telerik:GridBoundColumn UniqueName="Shiftdate" DataField="Shiftdate" HeaderText="From Date" DataFormatString="{0:dd-MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="ToDate" DataField="ToDate" HeaderText="To Date" DataFormatString="{0:dd-MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="EmployeeShiftId" DataField="EmployeeShiftId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this employee shift?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <fieldset>
                            <legend id="legend_title" runat="server">Employee Shift</legend>
                            <p>Employee <asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /> <asp:Label ID="lbl_EmployeeId" runat="server" Style="display:none" /></p>
                            <p>Shift <asp:DropDownList ID="drp_Shift" runat="server" /></p>
                            <p>From <telerik:RadDatePicker ID="DTP_FromDate" runat="server" /> To <telerik:RadDatePicker ID="DTP_ToDate" runat="server" /></p>
                            <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                            <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                        </fieldset>
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

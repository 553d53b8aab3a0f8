<%@ Page Language="C#" AutoEventWireup="true" Inherits="OverrideEmployeeLeaveBalance" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Override Employee Leave Balance</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_OverrideLeaveBalance" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_OverrideLeaveBalance_NeedDataSource" OnItemDataBound="Grid_OverrideLeaveBalance_ItemDataBound"
            OnUpdateCommand="Grid_OverrideLeaveBalance_UpdateCommand" OnDeleteCommand="Grid_OverrideLeaveBalance_OnDeleteCommand">
            <MasterTableView DataKeyNames="OveEmpLeavesBalanceId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No overrides.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Override" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="OveEmpLeavesBalanceIdId" DataField="OveEmpLeavesBalanceId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="LeaveTypeCode" DataField="LeaveTypeCode" HeaderText="Leave Type" />
                    <telerik:GridDateTimeColumn UniqueName="CreditedCycle" DataField="CreditedCycle" HeaderText="Credit Cycle" DataFormatString="{0:MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="LeaveBalance" DataField="LeaveBalance" HeaderText="Leave Balance" />
                    <telerik:GridBoundColumn UniqueName="Remarks" DataField="Remarks" HeaderText="Remarks" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this override?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <p>Employee <telerik:RadComboBox ID="drp_EmployeeDeviceCode" runat="server" /> Leave Type <asp:DropDownList ID="drp_LeaveType" runat="server" /></p>
                        <p>Credit Cycle <telerik:RadMonthYearPicker ID="dtp_CreditedCycle" runat="server" /> Leave Balance <telerik:RadNumericTextBox ID="txt_LeaveBalance" runat="server" />
                           Remarks <asp:TextBox ID="txt_Remarks" runat="server" /></p>
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="LeaveAllotmentByCategory" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Leave Allotment By Category</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadGrid ID="dg_LeaveAllotmentByCategory" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dg_LeaveAllotmentByCategory_NeedDataSource">
            <MasterTableView DataKeyNames="CategoryId" AutoGenerateColumns="false" NoMasterRecordsText="No categories.">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="CategoryId" DataField="CategoryId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="CategorySName" DataField="CategorySName" HeaderText="Category" />
                    <telerik:GridTemplateColumn UniqueName="YearlyLimit" HeaderText="Yearly Limit">
                        <ItemTemplate> <telerik:RadNumericTextBox ID="txt_YearlyLimit" runat="server" Text='<%# Eval("YearlyLimit") %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="CarryForwardLimit" HeaderText="Carry Forward Limit">
                        <ItemTemplate> <telerik:RadNumericTextBox ID="txt_CarryForwardLimit" runat="server" Text='<%# Eval("CarryForwardLimit") %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="IncreaseLeaveBy" HeaderText="Increase Leave By">
                        <ItemTemplate> <telerik:RadNumericTextBox ID="txt_IncreaseLeaveBy" runat="server" Text='<%# Eval("IncreaseLeaveBy") %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="EmploymentCompleted" HeaderText="Every Years Of Employment">
                        <ItemTemplate> <telerik:RadNumericTextBox ID="txt_EmploymentCompleted" runat="server" Text='<%# Eval("EmploymentCompleted") %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="IsLossOfPay" HeaderText="Loss Of Pay">
                        <ItemTemplate> <asp:CheckBox ID="chk_IsLossOfPay" runat="server" Checked='<%# Eval("IsLossOfPay").ToString() == "1" %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="IsLeaveEncashment" HeaderText="Leave Encashment">
                        <ItemTemplate> <asp:CheckBox ID="chk_IsLeaveEncashment" runat="server" Checked='<%# Eval("IsLeaveEncashment").ToString() == "1" %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="LeaveEncashmentMinBalance" HeaderText="Encashment Min Balance">
                        <ItemTemplate> <telerik:RadNumericTextBox ID="txt_LeaveEncashmentMinBalance" runat="server" Text='<%# Eval("LeaveEncashmentMinBalance") %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>

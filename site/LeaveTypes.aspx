<%@ Page Language="C#" AutoEventWireup="true" Inherits="LeaveTypes" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Leave Types</title>
    <script type="text/javascript">
        function ShowAllotment(id) { window.radopen("LeaveAllotmentByCategory.aspx?LeaveTypeId=" + id, "UserListDialog"); return false; }
        function ShowHistory(id) { window.radopen("LeaveTypeHistory.aspx?LeaveTypeId=" + id, "UserListDialog"); return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows><telerik:RadWindow ID="UserListDialog" runat="server" Title="Leave Type" /></Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_LeaveType" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
            OnNeedDataSource="Grid_LeaveType_NeedDataSource" OnItemDataBound="Grid_LeaveType_ItemDataBound"
            OnUpdateCommand="Grid_LeaveType_UpdateCommand" OnDeleteCommand="Grid_LeaveType_OnDeleteCommand">
            <MasterTableView DataKeyNames="LeaveTypeId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Leave Type" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="LeaveTypeCode" DataField="LeaveTypeCode" HeaderText="Code" />
                    <telerik:GridBoundColumn UniqueName="LeaveTypeName" DataField="LeaveTypeName" HeaderText="Name" />
                    <telerik:GridBoundColumn UniqueName="Gender" DataField="Gender" HeaderText="Gender" />
                    <telerik:GridBoundColumn UniqueName="YearlyLimit" DataField="YearlyLimit" HeaderText="Yearly Limit" />
                    <telerik:GridBoundColumn UniqueName="AllotmentType" DataField="AllotmentType" HeaderText="Allotment" />
                    <telerik:GridBoundColumn UniqueName="CarryForwardLimit" DataField="CarryForwardLimit" HeaderText="Carry Forward Limit" />
                    <telerik:GridDateTimeColumn UniqueName="LeaveTypeEffFrom" DataField="LeaveTypeEffFrom" HeaderText="Effective From" DataFormatString="{0:dd-MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="LeaveTypeId" DataField="LeaveTypeId" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="AllotByCategoty" HeaderText="Allotment By Category">
                        <ItemTemplate><a href="javascript:void(0);" onclick='return ShowAllotment(<%# Eval("LeaveTypeId") %>);'>By Category</a></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="HistoryColumn" HeaderText="History">
                        <ItemTemplate><a href="javascript:void(0);" onclick='return ShowHistory(<%# Eval("LeaveTypeId") %>);'>History</a></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this leave type?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Add Leave Type" CaptionFormatString="Edit Leave Type">
                    <FormTemplate>
                        <asp:HiddenField ID="hdn_LeaveTypeId" runat="server" />
                        <p>Code <asp:TextBox ID="txt_Code" runat="server" MaxLength="10" /> Name <asp:TextBox ID="txt_Name" runat="server" MaxLength="50" />
                           Gender <asp:DropDownList ID="drp_Gender" runat="server"><asp:ListItem>All</asp:ListItem><asp:ListItem>Male</asp:ListItem><asp:ListItem>Female</asp:ListItem></asp:DropDownList></p>
                        <p>Description <asp:TextBox ID="txt_Description" runat="server" /></p>
                        <p>Yearly Limit <telerik:RadNumericTextBox ID="mtxt_YearlyLimit" runat="server" Text="0" /> Carry Forward Limit <telerik:RadNumericTextBox ID="mtxt_CarryForwardLimit" runat="server" Text="0" />
                           Max Take Per Month <telerik:RadNumericTextBox ID="txt_MaxTakePerMonth" runat="server" Text="0" /></p>
                        <p><asp:CheckBox ID="chk_IsAllowNegativeBalance" runat="server" Text="Allow Negative Balance" /> <asp:CheckBox ID="chk_IsLossOfPay" runat="server" Text="Loss Of Pay" />
                           <asp:CheckBox ID="chk_IsProrated" runat="server" Text="Prorated" /> <asp:CheckBox ID="chk_IsLeaveEncashment" runat="server" Text="Leave Encashment" />
                           Encashment Min Balance <telerik:RadNumericTextBox ID="txt_LeaveEncashmentMinBalance" runat="server" Text="0" /></p>
                        <p>Allot From <asp:RadioButtonList ID="rbtn_LeavetAllotment" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="LeaveDate">Leave Date</asp:ListItem><asp:ListItem Value="JoiningDate">Joining Date</asp:ListItem>
                            <asp:ListItem Value="ConfirmationDate">Confirmation Date</asp:ListItem><asp:ListItem Value="ProbationCompletionDate">Probation Completion Date</asp:ListItem>
                            <asp:ListItem Value="AfterEmploymentCompleted">After Employment Completed</asp:ListItem></asp:RadioButtonList>
                           after days <telerik:RadNumericTextBox ID="mtxt_AllotAfterMonths" runat="server" Text="0" /> grace days <telerik:RadNumericTextBox ID="mtxt_GraceDaysForEmploymentCompleted" runat="server" Text="0" /></p>
                        <p>Avail From <asp:RadioButton ID="rbtn_JoiningDate" runat="server" GroupName="AvailFrom" Text="Joining Date" Checked="true" />
                           <asp:RadioButton ID="rbtn_ConfirmationDate" runat="server" GroupName="AvailFrom" Text="Confirmation Date" />
                           <asp:RadioButton ID="rbtn_ProbationCompletionDate" runat="server" GroupName="AvailFrom" Text="Probation Completion Date" />
                           <asp:RadioButton ID="rbtn_AvailAfter" runat="server" GroupName="AvailFrom" Text="After days" /> <telerik:RadNumericTextBox ID="mtxt_AvailAfterMonths" runat="server" Text="0" /></p>
                        <p>Allotment <asp:DropDownList ID="drp_AllotmentType" runat="server"><asp:ListItem>Yearly</asp:ListItem><asp:ListItem>Monthly</asp:ListItem><asp:ListItem>Quarterly</asp:ListItem><asp:ListItem>HalfYearly</asp:ListItem></asp:DropDownList>
                           on day <asp:DropDownList ID="drp_AllotOnMonthDay" runat="server"><asp:ListItem>01</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>28</asp:ListItem></asp:DropDownList>
                           cycle from month <asp:DropDownList ID="drp_AfterMonth" runat="server" /> year <asp:DropDownList ID="drp_AfterYear" runat="server" /></p>
                        <p>Increase Leave By <telerik:RadNumericTextBox ID="mtxt_IncreaseLeaveBy" runat="server" Text="0" /> every <telerik:RadNumericTextBox ID="mtxt_EmploymentCompleted" runat="server" Text="0" /> years of employment</p>
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

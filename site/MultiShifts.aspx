<%@ Page Language="C#" AutoEventWireup="true" Inherits="MultiShift" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Multi Shifts</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_MultiShift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_MultiShift_NeedDataSource" OnItemDataBound="Grid_MultiShift_ItemDataBound"
            OnUpdateCommand="Grid_MultiShift_UpdateCommand" OnDeleteCommand="Grid_MultiShift_OnDeleteCommand">
            <MasterTableView DataKeyNames="MultiShiftId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Multi Shift" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftName" DataField="MultiShiftName" HeaderText="Multi Shift Name" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode" DataField="MultiShiftCode" HeaderText="Code" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftBeginTime" DataField="MultiShiftBeginTime" HeaderText="Begin Time" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftEndTime" DataField="MultiShiftEndTime" HeaderText="End Time" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftDuration" DataField="MultiShiftDuration" HeaderText="Duration (min)" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftId" DataField="MultiShiftId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this multi shift?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Add Multi Shift" CaptionFormatString="Edit Multi Shift">
                    <FormTemplate>
                        <p>Name <asp:TextBox ID="txt_MultiShiftName" runat="server" MaxLength="50" /> Code <asp:TextBox ID="txt_MultiShiftCode" runat="server" MaxLength="50" /></p>
                        <p>Begin Time <telerik:RadTimePicker ID="dtp_MultiShiftBeginTime" runat="server" /> End Time <telerik:RadTimePicker ID="Dtp_MultiShiftEndTime" runat="server" /></p>
                        <p><asp:CheckBox ID="chk_PunchBeginBefore" runat="server" Text="Punch Begin Before (min)" /> <telerik:RadNumericTextBox ID="mtxt_PunchBeginBefore" runat="server" Text="0" />
                           <asp:CheckBox ID="chk_PunchEndAfter" runat="server" Text="Punch End After (min)" /> <telerik:RadNumericTextBox ID="mtxt_PunchEndAfter" runat="server" Text="0" /></p>
                        <p><asp:CheckBox ID="chk_GraceTime" runat="server" Text="Grace Time (min)" /> <telerik:RadNumericTextBox ID="mtxt_GraceTime" runat="server" Text="0" /></p>
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

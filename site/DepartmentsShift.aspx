<%@ Page Language="C#" AutoEventWireup="true" Inherits="DepartmentsShift" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Departments Shift</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_DepartmentShift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_DepartmentShift_NeedDataSource" OnItemDataBound="Grid_DepartmentShift_ItemDataBound"
            OnUpdateCommand="Grid_DepartmentShift_UpdateCommand" OnDeleteCommand="Grid_DepartmentShift_OnDeleteCommand">
            <MasterTableView DataKeyNames="DepartmentShiftId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Assign Department Shift" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="ShiftDate" DataField="ShiftDate" HeaderText="Date" DataFormatString="{0:dd-MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="ShiftCode" DataField="ShiftCode" HeaderText="Shift" />
                    <telerik:GridBoundColumn UniqueName="BeginTime" DataField="BeginTime" HeaderText="Begin Time" />
                    <telerik:GridBoundColumn UniqueName="EndTime" DataField="EndTime" HeaderText="End Time" />
                    <telerik:GridBoundColumn UniqueName="DepartmentShiftId" DataField="DepartmentShiftId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this department shift?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Assign Department Shift" CaptionFormatString="Edit Department Shift">
                    <FormTemplate>
                        <p>Department <asp:DropDownList ID="drp_Department" runat="server" />
                            Shift <asp:DropDownList ID="drp_Shift" runat="server" /></p>
                        <p>From <telerik:RadDatePicker ID="DTP_FromDate" runat="server" /> To <telerik:RadDatePicker ID="DTP_ToDate" runat="server" /></p>
                        <asp:Label ID="lbl_EmployeeId" runat="server" Visible="false" />
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

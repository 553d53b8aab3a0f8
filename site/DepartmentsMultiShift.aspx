<%@ Page Language="C#" AutoEventWireup="true" Inherits="DepartmentsMultiShift" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Departments Multi Shift</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_DepartmentMultiShift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_DepartmentMultiShift_NeedDataSource" OnItemDataBound="Grid_DepartmentMultiShift_ItemDataBound"
            OnUpdateCommand="Grid_DepartmentMultiShift_UpdateCommand" OnDeleteCommand="Grid_DepartmentMultiShift_OnDeleteCommand">
            <MasterTableView DataKeyNames="MultiShiftDepartmentShiftId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Assign Department Multi Shift" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="Shiftdate" DataField="Shiftdate" HeaderText="Date" DataFormatString="{0:dd-MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode1" DataField="MultiShiftCode1" HeaderText="Shift 1" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode2" DataField="MultiShiftCode2" HeaderText="Shift 2" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode3" DataField="MultiShiftCode3" HeaderText="Shift 3" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode4" DataField="MultiShiftCode4" HeaderText="Shift 4" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode5" DataField="MultiShiftCode5" HeaderText="Shift 5" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode6" DataField="MultiShiftCode6" HeaderText="Shift 6" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode7" DataField="MultiShiftCode7" HeaderText="Shift 7" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode8" DataField="MultiShiftCode8" HeaderText="Shift 8" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode9" DataField="MultiShiftCode9" HeaderText="Shift 9" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftDepartmentShiftId" DataField="MultiShiftDepartmentShiftId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this department multi shift?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Assign Department Multi Shift" CaptionFormatString="Edit Department Multi Shift">
                    <FormTemplate>
                        <p>Department <asp:DropDownList ID="drp_Department" runat="server" />
                           From <telerik:RadDatePicker ID="DTP_FromDate" runat="server" /> To <telerik:RadDatePicker ID="DTP_ToDate" runat="server" /></p>
                        <p> Shift 1 <asp:DropDownList ID="drp_Shift1" runat="server" /> Shift 2 <asp:DropDownList ID="drp_Shift2" runat="server" /> Shift 3 <asp:DropDownList ID="drp_Shift3" runat="server" /> Shift 4 <asp:DropDownList ID="drp_Shift4" runat="server" /> Shift 5 <asp:DropDownList ID="drp_Shift5" runat="server" /> Shift 6 <asp:DropDownList ID="drp_Shift6" runat="server" /> Shift 7 <asp:DropDownList ID="drp_Shift7" runat="server" /> Shift 8 <asp:DropDownList ID="drp_Shift8" runat="server" /> Shift 9 <asp:DropDownList ID="drp_Shift9" runat="server" /></p>
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesMultiShift" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees Multi Shift</title>
    <script type="text/javascript">
        function ShowAssignEmployeeMultiShift() { window.radopen("AssignEmployeeMultiShift.aspx", "AssignEmployeeMultiShift"); return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AssignEmployeeMultiShift" runat="server" Title="Assign Employee Multi Shift" NavigateUrl="AssignEmployeeMultiShift.aspx" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeMultiShift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowSorting="true"
            OnNeedDataSource="Grid_EmployeeMultiShift_NeedDataSource" OnItemDataBound="Grid_EmployeeMultiShift_ItemDataBound" OnItemCreated="RadGrid_ItemCreated"
            OnUpdateCommand="Grid_EmployeeMultiShift_UpdateCommand" OnDeleteCommand="Grid_EmployeeMultiShift_OnDeleteCommand">
            <MasterTableView DataKeyNames="MultiShiftEmployeeShiftId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Assign Employee Multi Shift" OnClientClick="return ShowAssignEmployeeMultiShift();" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="Shiftdate" DataField="Shiftdate" HeaderText="From Date" DataFormatString="{0:dd-MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="ToDate" DataField="ToDate" HeaderText="To Date" DataFormatString="{0:dd-MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode1" DataField="MultiShiftCode1" HeaderText="Shift 1" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode2" DataField="MultiShiftCode2" HeaderText="Shift 2" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode3" DataField="MultiShiftCode3" HeaderText="Shift 3" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode4" DataField="MultiShiftCode4" HeaderText="Shift 4" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode5" DataField="MultiShiftCode5" HeaderText="Shift 5" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode6" DataField="MultiShiftCode6" HeaderText="Shift 6" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode7" DataField="MultiShiftCode7" HeaderText="Shift 7" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode8" DataField="MultiShiftCode8" HeaderText="Shift 8" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftCode9" DataField="MultiShiftCode9" HeaderText="Shift 9" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftEmployeeShiftId" DataField="MultiShiftEmployeeShiftId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this employee multi shift?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <p>Employee <asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /> <asp:Label ID="lbl_EmployeeId" runat="server" Style="display:none" />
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

<%@ Page Language="C#" AutoEventWireup="true" Inherits="HRMS_EmployeeTimeSheetsHours" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Time Sheet Hours</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeTimeSheetHour" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_EmployeeTimeSheetHour_NeedDataSource" OnItemDataBound="Grid_EmployeeTimeSheetHour_ItemDataBound">
            <MasterTableView AutoGenerateColumns="false">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="ProjectName" DataField="ProjectName" HeaderText="Project" />
                    <telerik:GridBoundColumn UniqueName="ActivityName" DataField="ActivityName" HeaderText="Activity" />
                    <telerik:GridBoundColumn UniqueName="MondayHour" DataField="MondayHour" HeaderText="Mon" />
                    <telerik:GridBoundColumn UniqueName="TuesdayHour" DataField="TuesdayHour" HeaderText="Tue" />
                    <telerik:GridBoundColumn UniqueName="WednesdayHour" DataField="WednesdayHour" HeaderText="Wed" />
                    <telerik:GridBoundColumn UniqueName="ThursdayHour" DataField="ThursdayHour" HeaderText="Thu" />
                    <telerik:GridBoundColumn UniqueName="FridayHour" DataField="FridayHour" HeaderText="Fri" />
                    <telerik:GridBoundColumn UniqueName="SaturdayHour" DataField="SaturdayHour" HeaderText="Sat" />
                    <telerik:GridBoundColumn UniqueName="SundayHour" DataField="SundayHour" HeaderText="Sun" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:Button ID="btn_AddRow" runat="server" Text="Add Row" OnClick="btn_AddRow_OnClick" />
        <asp:Button ID="btn_RemoveRow" runat="server" Text="Remove Rows" OnClick="btn_RemoveRow_OnClick" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        <asp:Button ID="btn_Reset" runat="server" Text="Reset" OnClick="btn_Reset_OnClick" />
        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" OnClick="btn_Cancel_OnClick" />
    </form>
</body>
</html>

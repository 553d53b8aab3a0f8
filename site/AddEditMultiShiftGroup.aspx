<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditMultiShiftGroup" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Multi Shift Group</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <fieldset>
            <legend>Multi Shift Group</legend>
            <p>Name<br /><asp:TextBox ID="txt_MultiShiftGroupFullName" runat="server" MaxLength="50" /></p>
            <p>Code<br /><asp:TextBox ID="txt_MultiShiftGroupCode" runat="server" MaxLength="50" /></p>
            <telerik:RadGrid ID="Grid_MultiShift" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="Grid_MultiShift_NeedDataSource">
                <MasterTableView DataKeyNames="MultiShiftId" AutoGenerateColumns="false" NoMasterRecordsText="No multi shifts.">
                    <Columns>
                        <telerik:GridClientSelectColumn UniqueName="rowselect" />
                        <telerik:GridBoundColumn UniqueName="MultiShiftName" DataField="MultiShiftName" HeaderText="Multi Shift" />
                        <telerik:GridBoundColumn UniqueName="MultiShiftCode" DataField="MultiShiftCode" HeaderText="Code" />
                        <telerik:GridBoundColumn UniqueName="MultiShiftBeginTime" DataField="MultiShiftBeginTime" HeaderText="Begin" />
                        <telerik:GridBoundColumn UniqueName="MultiShiftEndTime" DataField="MultiShiftEndTime" HeaderText="End" />
                        <telerik:GridBoundColumn UniqueName="MultiShiftId" DataField="MultiShiftId" Display="false" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        </fieldset>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditShiftRoster" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Roster Details</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <fieldset>
            <legend>Shift Roster</legend>
            <p>Roster Name<br /><asp:TextBox ID="txt_RotationName" runat="server" MaxLength="50" /></p>
            <p>Begin Day <telerik:RadDatePicker ID="dtp_BeginDay" runat="server" /> End Day <telerik:RadDatePicker ID="dtp_EndDay" runat="server" /></p>
            <p><asp:CheckBox ID="chk_WeeklyOff1" runat="server" Text="Weekly Off 1" /> <asp:DropDownList ID="drp_WeeklyOff1" runat="server"><asp:ListItem>Sunday</asp:ListItem><asp:ListItem>Monday</asp:ListItem><asp:ListItem>Tuesday</asp:ListItem><asp:ListItem>Wednesday</asp:ListItem><asp:ListItem>Thursday</asp:ListItem><asp:ListItem>Friday</asp:ListItem><asp:ListItem>Saturday</asp:ListItem></asp:DropDownList></p>
            <p><asp:CheckBox ID="chk_WeeklyOff2" runat="server" Text="Weekly Off 2" /> <asp:DropDownList ID="drp_WeeklyOff2" runat="server"><asp:ListItem>Sunday</asp:ListItem><asp:ListItem>Monday</asp:ListItem><asp:ListItem>Tuesday</asp:ListItem><asp:ListItem>Wednesday</asp:ListItem><asp:ListItem>Thursday</asp:ListItem><asp:ListItem>Friday</asp:ListItem><asp:ListItem>Saturday</asp:ListItem></asp:DropDownList>
               <asp:DropDownList ID="drp_WeeklyOff2Occurence" runat="server"><asp:ListItem>Every</asp:ListItem><asp:ListItem>Alt(2,4)</asp:ListItem><asp:ListItem>Alt(1,3,5)</asp:ListItem><asp:ListItem>1st</asp:ListItem><asp:ListItem>2nd</asp:ListItem><asp:ListItem>3rd</asp:ListItem><asp:ListItem>4th</asp:ListItem><asp:ListItem>5th</asp:ListItem></asp:DropDownList></p>
            <p><asp:RadioButton ID="rbtn_Weekly" runat="server" GroupName="RotationType" Text="Weekly" Checked="true" />
               <asp:RadioButton ID="rbtn_Monthly" runat="server" GroupName="RotationType" Text="Monthly" /></p>
            <table>
                <tr><td>Monday</td><td><asp:DropDownList ID="drp_Monday" runat="server" /></td><td>Tuesday</td><td><asp:DropDownList ID="drp_Tuesday" runat="server" /></td></tr>
                <tr><td>Wednesday</td><td><asp:DropDownList ID="drp_Wednesday" runat="server" /></td><td>Thursday</td><td><asp:DropDownList ID="drp_Thursday" runat="server" /></td></tr>
                <tr><td>Friday</td><td><asp:DropDownList ID="drp_Friday" runat="server" /></td><td>Saturday</td><td><asp:DropDownList ID="drp_Saturday" runat="server" /></td></tr>
                <tr><td>Sunday</td><td><asp:DropDownList ID="drp_Sunday" runat="server" /></td></tr>
            </table>
            <p>Monthly: select days, then pick a shift (right-click menu)</p>
            <telerik:RadGrid ID="dg_Monthly" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_Monthly_NeedDataSource">
                <ClientSettings><Selecting CellSelectionMode="MultiCell" /></ClientSettings>
                <MasterTableView AutoGenerateColumns="false">
                    <Columns>
                        <telerik:GridBoundColumn UniqueName="Mon" DataField="Mon" HeaderText="Mon" />
                        <telerik:GridBoundColumn UniqueName="Tue" DataField="Tue" HeaderText="Tue" />
                        <telerik:GridBoundColumn UniqueName="Wed" DataField="Wed" HeaderText="Wed" />
                        <telerik:GridBoundColumn UniqueName="Thu" DataField="Thu" HeaderText="Thu" />
                        <telerik:GridBoundColumn UniqueName="Fri" DataField="Fri" HeaderText="Fri" />
                        <telerik:GridBoundColumn UniqueName="Sat" DataField="Sat" HeaderText="Sat" />
                        <telerik:GridBoundColumn UniqueName="Sun" DataField="Sun" HeaderText="Sun" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <telerik:RadContextMenu ID="RadContextMenu_Shift" runat="server" OnItemClick="RadContextMenu_Shift_OnItemClick">
                <Targets><telerik:ContextMenuControlTarget ControlID="dg_Monthly" /></Targets>
            </telerik:RadContextMenu>
            <p><asp:Label ID="lbl_Error" runat="server" ForeColor="Red" /></p>
            <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
            <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" OnClientClick="GetRadWindow().close(); return false;" />
        </fieldset>
    </form>
</body>
</html>

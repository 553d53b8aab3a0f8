<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditshiftDetails" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Details</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <fieldset>
            <legend>Shift Details</legend>
            <p>Shift Name<br /><asp:TextBox ID="txt_ShiftName" runat="server" MaxLength="255" /></p>
            <p>Shift Code<br /><asp:TextBox ID="txt_ShiftCode" runat="server" MaxLength="50" /></p>
            <p><asp:RadioButton ID="rbtn_ShiftScheduleStatic" runat="server" GroupName="Schedule" Text="Static" Checked="true" />
               <asp:RadioButton ID="rbtn_ShiftScheduleFlexible" runat="server" GroupName="Schedule" Text="Flexible" /></p>
            <p>Begin Time <telerik:RadTimePicker ID="dtp_BeginTime" runat="server" /> End Time <telerik:RadTimePicker ID="Dtp_EndTime" runat="server" /></p>
            <p>Flexible: Shift Duration <asp:TextBox ID="txt_Shiftduration" runat="server" /> Break Duration <asp:TextBox ID="txt_BreakDuration" runat="server" />
               <asp:CheckBox ID="chk_IsFlexiShiftEndNextDay" runat="server" Text="Ends next day at" /> <telerik:RadTimePicker ID="dtp_FlexiShiftNextDayEndTime" runat="server" /></p>
            <p><asp:CheckBox ID="chk_IsBreak1" runat="server" Text="Break 1" /> <telerik:RadTimePicker ID="dtp_Break1BeginTime" runat="server" /> - <telerik:RadTimePicker ID="dtp_Break1EndTime" runat="server" /></p>
            <p><asp:CheckBox ID="chk_IsBreak2" runat="server" Text="Break 2" /> <telerik:RadTimePicker ID="dtp_Break2BeginTime" runat="server" /> - <telerik:RadTimePicker ID="dtp_Break2EndTime" runat="server" /></p>
            <p><asp:CheckBox ID="chk_PunchBeginBefore" runat="server" Text="Punch Begin Before (min)" /> <telerik:RadNumericTextBox ID="mtxt_PunchBeginBefore" runat="server" /></p>
            <p><asp:CheckBox ID="chk_PunchEndAfter" runat="server" Text="Punch End After (min)" /> <telerik:RadNumericTextBox ID="mtxt_PunchEndAfter" runat="server" /></p>
            <p><asp:CheckBox ID="chk_GraceTime" runat="server" Text="Grace Time (min)" /> <telerik:RadNumericTextBox ID="mtxt_GraceTime" runat="server" /></p>
            <p>Time Group Id <asp:TextBox ID="txt_TimeGroupId" runat="server" /></p>
            <p><asp:CheckBox ID="chk_PartialDayOn" runat="server" Text="Partial Day on" />
               <asp:DropDownList ID="drp_PartialDayOn" runat="server"><asp:ListItem>Sunday</asp:ListItem><asp:ListItem>Monday</asp:ListItem><asp:ListItem>Tuesday</asp:ListItem><asp:ListItem>Wednesday</asp:ListItem><asp:ListItem>Thursday</asp:ListItem><asp:ListItem>Friday</asp:ListItem><asp:ListItem>Saturday</asp:ListItem></asp:DropDownList>
               <telerik:RadTimePicker ID="dtp_PartialDayBeginTime" runat="server" /> - <telerik:RadTimePicker ID="dtp_PartialDayEndTime" runat="server" />
               weeks <asp:CheckBox ID="chk_IsHalfDay_1" runat="server" Text="1" /><asp:CheckBox ID="chk_IsHalfDay_2" runat="server" Text="2" /><asp:CheckBox ID="chk_IsHalfDay_3" runat="server" Text="3" /><asp:CheckBox ID="chk_IsHalfDay_4" runat="server" Text="4" /><asp:CheckBox ID="chk_IsHalfDay_5" runat="server" Text="5" /></p>
            <p><asp:CheckBox ID="chk_PartialDay2On" runat="server" Text="Second Partial Day on" />
               <asp:DropDownList ID="drp_PartialDay2On" runat="server"><asp:ListItem>Sunday</asp:ListItem><asp:ListItem>Monday</asp:ListItem><asp:ListItem>Tuesday</asp:ListItem><asp:ListItem>Wednesday</asp:ListItem><asp:ListItem>Thursday</asp:ListItem><asp:ListItem>Friday</asp:ListItem><asp:ListItem>Saturday</asp:ListItem></asp:DropDownList>
               weeks <asp:CheckBox ID="chk_IsHalfDay2_1" runat="server" Text="1" /><asp:CheckBox ID="chk_IsHalfDay2_2" runat="server" Text="2" /><asp:CheckBox ID="chk_IsHalfDay2_3" runat="server" Text="3" /><asp:CheckBox ID="chk_IsHalfDay2_4" runat="server" Text="4" /><asp:CheckBox ID="chk_IsHalfDay2_5" runat="server" Text="5" /></p>
            <p><asp:CheckBox ID="chk_IsMarkHalfDayTime" runat="server" Text="Mark Half Day if worked less than" /> <telerik:RadTimePicker ID="dtp_MarkHalfDayTime" runat="server" /></p>
            <p>Half Day Start From <telerik:RadTimePicker ID="dtp_HalfDayStartFrom" runat="server" /> Half Day Grace Time <asp:TextBox ID="txt_HalfDayGraceTime" runat="server" /></p>
            <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        </fieldset>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="MasterSettings" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Master Settings</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="MasterSettingsDialog" runat="server" Title="Master Settings" VisibleOnPageLoad="true">
            <ContentTemplate>
                <p><asp:CheckBox ID="chk_IsEmployeeCodeandEmployeeCodeinDeviceSame" runat="server" Text="Employee code and employee code in device are same" /></p>
                <p><asp:CheckBox ID="chk_IsFixedShift" runat="server" Text="Fixed shift" /> Begin <telerik:RadTimePicker ID="dtp_BeginTime" runat="server" /> End <telerik:RadTimePicker ID="Dtp_EndTime" runat="server" /></p>
                <p>Attendance year starts on <telerik:RadMonthYearPicker ID="dtp_AttyearStartOn" runat="server" /></p>
                <p>Punch begins before (mins) <telerik:RadNumericTextBox ID="mtxt_PunchBeginBefore" runat="server" /> Min. difference between two punches (mins) <telerik:RadNumericTextBox ID="mtxt_minDifference" runat="server" /></p>
                <p>When no shift is assigned <asp:DropDownList ID="drp_NoShiftAssign" runat="server"><asp:ListItem>No Shift</asp:ListItem><asp:ListItem>Auto Shift</asp:ListItem></asp:DropDownList>
                   calculate auto shift as per <asp:DropDownList ID="drp_CalcAutoShiftAsPer" runat="server"><asp:ListItem>ShiftBeginTime</asp:ListItem><asp:ListItem>ShiftEndTime</asp:ListItem></asp:DropDownList></p>
                <p>Optional holidays: <asp:RadioButton ID="rbtn_HolidayGroup" runat="server" GroupName="OptionalHoliday" Text="Holiday group" /> <asp:RadioButton ID="rbtn_RestrictedHoliday" runat="server" GroupName="OptionalHoliday" Text="Restricted holiday" />, restricted holiday limit <telerik:RadNumericTextBox ID="txt_RestrictedHolidayLimit" runat="server" /></p>
                <p>Out-door applied before (days) <telerik:RadNumericTextBox ID="txt_ODAppliedBeforeDays" runat="server" /> Quarter-day leave duration (mins) <telerik:RadNumericTextBox ID="txt_QuarterDayLeaveDuration" runat="server" /></p>
                <p>Lock attendance on day <asp:DropDownList ID="drp_AttendanceLockOn" runat="server">
<asp:ListItem>1</asp:ListItem>
<asp:ListItem>2</asp:ListItem>
<asp:ListItem>3</asp:ListItem>
<asp:ListItem>4</asp:ListItem>
<asp:ListItem>5</asp:ListItem>
<asp:ListItem>6</asp:ListItem>
<asp:ListItem>7</asp:ListItem>
<asp:ListItem>8</asp:ListItem>
<asp:ListItem>9</asp:ListItem>
<asp:ListItem>10</asp:ListItem>
<asp:ListItem>11</asp:ListItem>
<asp:ListItem>12</asp:ListItem>
<asp:ListItem>13</asp:ListItem>
<asp:ListItem>14</asp:ListItem>
<asp:ListItem>15</asp:ListItem>
<asp:ListItem>16</asp:ListItem>
<asp:ListItem>17</asp:ListItem>
<asp:ListItem>18</asp:ListItem>
<asp:ListItem>19</asp:ListItem>
<asp:ListItem>20</asp:ListItem>
<asp:ListItem>21</asp:ListItem>
<asp:ListItem>22</asp:ListItem>
<asp:ListItem>23</asp:ListItem>
<asp:ListItem>24</asp:ListItem>
<asp:ListItem>25</asp:ListItem>
<asp:ListItem>26</asp:ListItem>
<asp:ListItem>27</asp:ListItem>
<asp:ListItem>28</asp:ListItem>
<asp:ListItem>29</asp:ListItem>
<asp:ListItem>30</asp:ListItem>
<asp:ListItem>31</asp:ListItem>
</asp:DropDownList></p>
                <p><asp:CheckBox ID="chk_IsUsePushDataCollectorService" runat="server" Text="Use push data collector service" /></p>
                <p>Daily custom reports <asp:TextBox ID="txt_DailyCustomizeReport1Name" runat="server" /> <asp:TextBox ID="txt_DailyCustomizeReport2Name" runat="server" /> <asp:TextBox ID="txt_DailyCustomizeReport3Name" runat="server" /></p>
                <p>Monthly custom reports <asp:TextBox ID="txt_MonthlyCustomizeReport1Name" runat="server" /> <asp:TextBox ID="txt_MonthlyCustomizeReport2Name" runat="server" /> <asp:TextBox ID="txt_MonthlyCustomizeReport3Name" runat="server" /></p>
                <p><asp:CheckBox ID="chk_IsDeluserMaAsDeorResi" runat="server" Text="Delete user from device when employee is deleted or resigned" /> <asp:CheckBox ID="chk_IsNewUserInDefault" runat="server" Text="New device users in default company" /> <asp:CheckBox ID="chk_IsAddUserInDevice" runat="server" Text="Add user in device" /></p>
                <p><asp:CheckBox ID="chk_IsResignEmpNotPFor" runat="server" Text="Resign employees not present for (days)" /> <asp:TextBox ID="txt_NotPresentDays" runat="server" /></p>
                <p><asp:CheckBox ID="chk_IsAutoGenerateEmpCode" runat="server" Text="Auto-generate employee code" /> Employee code prefix <asp:TextBox ID="txt_EmpCodePrefix" runat="server" /> Prefix <asp:TextBox ID="txt_Prefix" runat="server" /> Length <asp:TextBox ID="txt_Length" runat="server" /></p>
                <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" /> <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
                <p><asp:Label ID="lbl_message" runat="server" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

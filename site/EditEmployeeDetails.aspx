<%@ Page Language="C#" AutoEventWireup="true" Inherits="EditEmployeeDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Details</title>
    <script type="text/javascript">
        function CloseAndRebind() { var w = GetRadWindow(); if (w.BrowserWindow && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(null); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" Text="Employee Name" /></td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td></tr>
            <tr><td>Gender</td><td><asp:RadioButtonList ID="rbtnlst_Gender" runat="server" RepeatDirection="Horizontal"><asp:ListItem Text="Male" Selected="True" /><asp:ListItem Text="Female" /></asp:RadioButtonList></td></tr>
            <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" Text="Employee Code" /></td><td><asp:TextBox ID="txt_EmpCode" runat="server" /> <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" /></td></tr>
            <tr><td>Device Code</td><td><asp:TextBox ID="txt_DeviceCode" runat="server" /> <asp:Label ID="lbl_OldDeviceCode" runat="server" Style="display:none" /></td></tr>
            <tr><td>Photo</td><td><asp:Image ID="PCB_Photo" runat="server" Width="80" /> <telerik:RadAsyncUpload ID="dlFileName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Company" runat="server" Text="Company" /></td><td><asp:DropDownList ID="drp_Company" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Department" runat="server" Text="Department" /></td><td><asp:DropDownList ID="drp_Department" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Category" runat="server" Text="Category" /></td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
            <tr><td>Reporting To</td><td><asp:DropDownList ID="drp_ReportingTo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Designation" runat="server" Text="Designation" /></td><td><telerik:RadComboBox ID="drp_Designation" runat="server" AllowCustomText="true" /></td></tr>
            <tr><td>Status</td><td><asp:DropDownList ID="drp_Status" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmploymentType" runat="server" Text="Employment Type" /></td><td><telerik:RadComboBox ID="drp_EmploymentType" runat="server" AllowCustomText="true" /></td></tr>
            <tr><td><asp:Label ID="lbl_Grade" runat="server" Text="Grade" /></td><td><telerik:RadComboBox ID="drp_Grade" runat="server" AllowCustomText="true" /></td></tr>
            <tr><td><asp:Label ID="lbl_Team" runat="server" Text="Team" /></td><td><telerik:RadComboBox ID="drp_Team" runat="server" /></td></tr>
            <tr><td>Location</td><td><telerik:RadComboBox ID="drp_EmployeeLocation" runat="server" AllowCustomText="true" /></td></tr>
            <tr><td>Date of Joining</td><td><telerik:RadDatePicker ID="DTP_DOJ" runat="server" /></td></tr>
            <tr><td>Date of Confirmation</td><td><telerik:RadDatePicker ID="DTP_DOC" runat="server" /></td></tr>
            <tr><td>Date of Resigning</td><td><telerik:RadDatePicker ID="DTP_DOR" runat="server" /></td></tr>
            <tr><td>Leave Credit From Date</td><td><telerik:RadDatePicker ID="dtp_LeaveDate" runat="server" /></td></tr>
            <tr><td>Date of Birth</td><td><telerik:RadDatePicker ID="DTP_DOB" runat="server" /></td></tr>
            <tr><td>Login Name / Password</td><td><asp:TextBox ID="txt_LoginName" runat="server" /> <asp:TextBox ID="txt_LoginPassword" runat="server" TextMode="Password" /></td></tr>
            <tr><td>Shift Roster</td><td><asp:DropDownList ID="drp_ShiftRoster" runat="server" /></td></tr>
            <tr><td>Shift Type</td><td><asp:DropDownList ID="drp_ShiftType" runat="server"><asp:ListItem Text="Single Shift in a Day" /><asp:ListItem Text="Multiple Shifts in a Day" /></asp:DropDownList></td></tr>
            <tr><td>Shift Group</td><td><asp:DropDownList ID="drp_ShiftGroup" runat="server" /></td></tr>
            <tr><td>Multi Shift Group</td><td><asp:DropDownList ID="drp_MultiShiftGroup" runat="server" /></td></tr>
            <tr><td>Holiday Group</td><td><asp:DropDownList ID="drp_HolidayGroup" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_UID" runat="server" Text="UID No" /></td><td><asp:TextBox ID="txt_UID_No" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_VoterId" runat="server" Text="Voter Id" /></td><td><asp:TextBox ID="txt_VoterId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_PANNo" runat="server" Text="PAN No" /></td><td><asp:TextBox ID="txt_PANNo" runat="server" /></td></tr>
            <tr><td>Options</td><td><asp:CheckBox ID="chk_IsReceiveNotification" runat="server" Text="Receive Notification" /> <asp:CheckBox ID="chk_IsMarkAndroidWebAttendance" runat="server" Text="Mark Android/Web Attendance" /> <asp:CheckBox ID="chk_CTakeUnlimitedLe" runat="server" Text="Can Take Unlimited Leave" /> <asp:CheckBox ID="chk_IsSendApproveDeclineSMS" runat="server" Text="Send Approve/Decline SMS" /> <asp:CheckBox ID="chk_IsContractEmployeeAtt" runat="server" Text="Contract Employee" /></td></tr>
            <tr><td>Android Device IMEI No</td><td><asp:TextBox ID="txt_AndroidDeviceIMEINo" runat="server" /></td></tr>
            <tr><td>Official Phone / Extension / Mobile</td><td><asp:TextBox ID="txt_OfficialPhone" runat="server" /> <asp:TextBox ID="txt_Extension" runat="server" /> <asp:TextBox ID="txt_OfficialMobile" runat="server" /></td></tr>
            <tr><td>Father Name</td><td><asp:TextBox ID="txt_FatherNme" runat="server" /></td></tr>
            <tr><td>Contact Number</td><td><asp:TextBox ID="txt_ContactNumber" runat="server" /></td></tr>
            <tr><td>Mail Id / Personal Mail Id</td><td><asp:TextBox ID="txt_MailId" runat="server" /> <asp:TextBox ID="txt_PersonalMailId" runat="server" /></td></tr>
            <tr><td>Blood Group</td><td><asp:TextBox ID="txt_BloodGroup" runat="server" /></td></tr>
            <tr><td>Nominee 1 / 2</td><td><asp:TextBox ID="txt_Nominee1" runat="server" /> <asp:TextBox ID="txt_Nominee2" runat="server" /></td></tr>
            <tr><td>Place of Birth</td><td><asp:TextBox ID="txt_BirthPlace" runat="server" /></td></tr>
            <tr><td>Residential / Permanent Address</td><td><asp:TextBox ID="txt_ResidentialAddress" runat="server" TextMode="MultiLine" /> <asp:TextBox ID="txt_PermentAddress" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td><asp:Label ID="Label1" runat="server" Text="Nationality" /></td><td><asp:DropDownList ID="drp_Nationality" runat="server"><asp:ListItem Text="Indian" /><asp:ListItem Text="Other" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="Label2" runat="server" Text="Duties and Responsibilities" /></td><td><asp:TextBox ID="txt_DutiesAndResponsibilities" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>Duration of Employment</td><td><telerik:RadDatePicker ID="dtp_DurationOfEmpFromDate" runat="server" /> <telerik:RadDatePicker ID="dtp_DurationOfEmpToDate" runat="server" /></td></tr>
            <tr><td>Passport / FRIN Expire On</td><td><telerik:RadDatePicker ID="dtp_PassportExpireOn" runat="server" /> <telerik:RadDatePicker ID="dtp_FRINExpireOn" runat="server" /></td></tr>
        </table>
        <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>

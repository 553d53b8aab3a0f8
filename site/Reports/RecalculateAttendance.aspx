<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_RecalculateAttendance" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Recalculate Attendance</title>
    <script type="text/javascript">
        function fillIds(list, hidden) {
            var ids = [], o = document.getElementById(list).options;
            for (var i = 0; i < o.length; i++) { if (o[i].selected) ids.push(o[i].value); }
            document.getElementById(hidden).value = ids.join(",");
        }
        function fillAll() { fillIds("lst_company", "hdn_Companies"); fillIds("lst_Department", "hdn_Departments"); }
    </script>
</head>
<body onload="fillAll()">
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindow ID="ReCalculateAttendanceDialog" runat="server" Title="Recalculate Attendance" VisibleOnPageLoad="true">
            <ContentTemplate>
                From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
                To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
                Company <asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="fillAll()" />
                Department <asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="fillAll()" />
                <asp:HiddenField ID="hdn_Companies" runat="server" />
                <asp:HiddenField ID="hdn_Departments" runat="server" /><br />
                <asp:Button ID="btn_Calculate" runat="server" Text="Calculate" OnClick="btn_Calculate_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                <asp:Label ID="lbl_Message" runat="server" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

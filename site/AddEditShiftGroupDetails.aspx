<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditShiftGroupDetails" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Group Details</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
        function MoveShifts(from, to) {
            var f = document.getElementById(from), t = document.getElementById(to);
            for (var i = f.options.length - 1; i >= 0; i--) if (f.options[i].selected) t.appendChild(f.options[i]);
            var a = document.getElementById('lst_AllowedShift'), v = [];
            for (var j = 0; j < a.options.length; j++) v.push(a.options[j].value);
            document.getElementById('Hdn_ExportValueName').value = v.join(',');
            return false;
        }
    </script>
</head>
<body onload="MoveShifts('lst_AllowedShift','lst_AllowedShift')">
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <fieldset>
            <legend>Shift Group Details</legend>
            <p>Shift Group Name<br /><asp:TextBox ID="txt_Name" runat="server" MaxLength="50" /></p>
            <p>Short Name<br /><asp:TextBox ID="txt_ShortName" runat="server" MaxLength="50" /></p>
            <p>Description<br /><asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></p>
            <table><tr>
                <td>Available Shifts<br /><asp:ListBox ID="lst_AvailableShift" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td><button type="button" onclick="MoveShifts('lst_AvailableShift','lst_AllowedShift')">&gt;&gt;</button><br />
                    <button type="button" onclick="MoveShifts('lst_AllowedShift','lst_AvailableShift')">&lt;&lt;</button></td>
                <td>Allowed Shifts<br /><asp:ListBox ID="lst_AllowedShift" runat="server" SelectionMode="Multiple" Rows="8" /></td>
            </tr></table>
            <asp:HiddenField ID="Hdn_ExportValueName" runat="server" />
            <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        </fieldset>
    </form>
</body>
</html>

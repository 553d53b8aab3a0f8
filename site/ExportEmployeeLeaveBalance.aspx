<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExportEmployeeLeaveBalance" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Export Employee Leave Balance</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
    </form>
</body>
</html>

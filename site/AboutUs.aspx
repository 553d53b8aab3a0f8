<%@ Page Language="C#" AutoEventWireup="true" Inherits="AboutUs" %>
<%@ Register Src="~/Views/About.ascx" TagPrefix="uc" TagName="About" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>About Us</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>torraNia Smart Office Suite</h3>
        <uc:About ID="About1" runat="server" />
    </form>
</body>
</html>

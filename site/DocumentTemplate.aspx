<%@ Page Language="C#" AutoEventWireup="true" Inherits="DocumentTemplate" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Document Template</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p>Document name <asp:TextBox ID="txt_DocumentName" runat="server" /></p>
        <telerik:RadEditor ID="RadEditor1" runat="server" />
        <p><asp:Button ID="btn_Submit" runat="server" Text="Submit" OnClick="btn_Submit_OnClick" />
           <asp:Button ID="ExportRTF" runat="server" Text="Export RTF" OnClick="ExportRtf_Click" />
           <asp:Button ID="ExportDOCX" runat="server" Text="Export DOCX" OnClick="ExportDocx_Click" /></p>
    </form>
</body>
</html>

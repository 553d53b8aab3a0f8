<%@ Page Language="C#" AutoEventWireup="true" Inherits="MemoSettings" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Memo Settings</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="MemoSettingsDialog" runat="server" Title="Memo Settings" VisibleOnPageLoad="true">
            <ContentTemplate>
                <p>Late / early subject <asp:TextBox ID="txt_LateEarlySubject" runat="server" /><br /><asp:TextBox ID="txt_LateEarlyBody" runat="server" TextMode="MultiLine" /></p>
                <p>Absent subject <asp:TextBox ID="txt_absentSubject" runat="server" /><br /><asp:TextBox ID="txt_AbsentBody" runat="server" TextMode="MultiLine" /></p>
                <p>Missed punch subject <asp:TextBox ID="txt_MissedPunchSubject" runat="server" /><br /><asp:TextBox ID="txt_MissedPunchBody" runat="server" TextMode="MultiLine" /></p>
                <p>Signature <asp:TextBox ID="txt_MemoSignature" runat="server" TextMode="MultiLine" /></p>
                <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                   <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

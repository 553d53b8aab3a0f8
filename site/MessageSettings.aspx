<%@ Page Language="C#" AutoEventWireup="true" Inherits="MessageSettings" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Message Settings</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="SMSSettingsDialog" runat="server" Title="SMS Settings" VisibleOnPageLoad="true">
            <ContentTemplate>
                <p><asp:CheckBox ID="chk_IsSMSRequired" runat="server" Text="SMS required" /></p>
                <p>Gateway URL <asp:TextBox ID="txt_SMSURL" runat="server" Width="600px" /><br />
                   ($$UserName$$, $$Password$$, $$SenderId$$, $$MobileNumber$$, $$MessageText$$ are replaced)</p>
                <p>First in <asp:TextBox ID="txt_FirstInText" runat="server" TextMode="MultiLine" /> Last out <asp:TextBox ID="txt_LastOutText" runat="server" TextMode="MultiLine" /></p>
                <p>All in/out <asp:TextBox ID="txt_AllInOutText" runat="server" TextMode="MultiLine" /> No punches <asp:TextBox ID="txt_NoPunchesText" runat="server" TextMode="MultiLine" /></p>
                <p>Present <asp:TextBox ID="txt_PresentText" runat="server" TextMode="MultiLine" /> Absent <asp:TextBox ID="txt_AbsentText" runat="server" TextMode="MultiLine" /></p>
                <p>Success status <asp:TextBox ID="txt_SuccessStatus" runat="server" /></p>
                <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                   <telerik:RadButton ID="btn_SendTestMessage" runat="server" Text="Send Test SMS" OnClick="btn_SendTestSMS_OnClick" />
                   <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadWindow ID="TestMailDialog" runat="server" Title="Send Test SMS">
            <ContentTemplate>
                <p>Mobile number <asp:TextBox ID="txt_Number" runat="server" /></p>
                <p><telerik:RadButton ID="btn_Send" runat="server" Text="Send" OnClick="btn_Send_OnClick" />
                   <telerik:RadButton ID="btn_SendClose" runat="server" Text="Close" OnClick="btn_SendClose_OnClick" /></p>
                <p><asp:Label ID="lbl_Status" runat="server" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

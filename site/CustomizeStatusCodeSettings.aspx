<%@ Page Language="C#" AutoEventWireup="true" Inherits="CustomizeStatusCodeSettings" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Customize Status Code Settings</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadGrid ID="dg_CustomizeStatusCode" runat="server" AutoGenerateColumns="false" AllowPaging="false" OnNeedDataSource="dg_CustomizeStatusCode_NeedDataSource">
            <MasterTableView AutoGenerateColumns="false" NoMasterRecordsText="No status codes.">
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="MainStatusCode" HeaderText="Status Code">
                        <ItemTemplate><asp:TextBox ID="txt_MainStatusCode" runat="server" Text='<%# Eval("MainStatusCode") %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="CustomStatusCode" HeaderText="Custom Status Code">
                        <ItemTemplate><asp:TextBox ID="txt_CustomStatusCode" runat="server" Text='<%# Eval("CustomStatusCode") %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadButton ID="btn_AddRow" runat="server" Text="Add Row" OnClick="btn_AddRow_OnClick" />
        <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>

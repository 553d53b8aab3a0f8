<%@ Page Language="C#" AutoEventWireup="true" Inherits="OptionSettings" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Option Settings</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadGrid ID="dg_CustomHeaderText" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dg_CustomHeaderText_NeedDataSource">
            <MasterTableView AutoGenerateColumns="false">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="OptionName" DataField="OptionName" HeaderText="Option" />
                    <telerik:GridTemplateColumn UniqueName="IsAplicable" HeaderText="Applicable">
                        <ItemTemplate>
                            <asp:CheckBox ID="chk_IsAplicable" runat="server" Checked='<%# Eval("IsAplicable") %>' />
                        </ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" /></p>
    </form>
</body>
</html>

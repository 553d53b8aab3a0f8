<%@ Page Language="C#" AutoEventWireup="true" Inherits="CustomHeaderText" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Custom Header Text</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadGrid ID="dg_CustomHeaderText" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dg_CustomHeaderText_NeedDataSource">
            <MasterTableView AutoGenerateColumns="false">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="MainStatusCode" DataField="MainStatusCode" HeaderText="Caption" />
                    <telerik:GridBoundColumn UniqueName="CustomStatusCode" DataField="CustomStatusCode" HeaderText="Custom Text" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

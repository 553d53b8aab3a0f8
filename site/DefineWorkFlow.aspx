<%@ Page Language="C#" AutoEventWireup="true" Inherits="DefineWorkFlow" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Define Work Flow</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("AddEditWorkFlow.aspx?ApprovalWorkFlowId=" + id, "UserListDialog"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_DefineWorkFlow" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_DefineWorkFlow_NeedDataSource" OnItemCreated="Grid_DefineWorkFlow_ItemCreated" OnDeleteCommand="Grid_DefineWorkFlow_OnDeleteCommand">
            <MasterTableView DataKeyNames="ApprovalWorkFlowId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No work flows.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Work Flow" OnClientClick="return ShowEditForm('0','-1');" />
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="WorkFlowName" DataField="WorkFlowName" HeaderText="Work Flow" />
                    <telerik:GridBoundColumn UniqueName="WorkFlowDescription" DataField="WorkFlowDescription" HeaderText="Description" />
                    <telerik:GridBoundColumn UniqueName="EntityType" DataField="EntityType" HeaderText="Entity Type" />
                    <telerik:GridBoundColumn UniqueName="ApprovalWorkFlowId" DataField="ApprovalWorkFlowId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this work flow?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

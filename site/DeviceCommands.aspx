<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceCommands" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Commands</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadGrid ID="Grid_DeviceCommand" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowSorting="true" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_DeviceCommand_NeedDataSource" OnDeleteCommand="Grid_DeviceCommand_OnDeleteCommand" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="DeviceCommandId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btn_DeleteSelected" runat="server" Text="Delete selected" OnClick="DeleteSelectedRecords_click" OnClientClick="return confirm('Delete the selected commands?');" />
                    <asp:LinkButton ID="btn_Refresh" runat="server" Text="Refresh" OnClick="RefreshDeviceCommands_click" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="DeviceCommandId" DataField="DeviceCommandId" HeaderText="Id" />
                    <telerik:GridBoundColumn UniqueName="DeviceSName" DataField="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn UniqueName="SerialNumber" DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn UniqueName="Title" DataField="Title" HeaderText="Title" />
                    <telerik:GridBoundColumn UniqueName="DeviceCommand" DataField="DeviceCommand" HeaderText="Command" />
                    <telerik:GridBoundColumn UniqueName="Status" DataField="Status" HeaderText="Status" />
                    <telerik:GridBoundColumn UniqueName="CreationDate" DataField="CreationDate" HeaderText="Created" />
                    <telerik:GridBoundColumn UniqueName="ExecutionDate" DataField="ExecutionDate" HeaderText="Executed" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this command?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Devices" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Devices</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("EditDeviceDetails.aspx?DeviceId=" + id, "UserListDialog"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:HiddenField ID="hdn_ActionName" runat="server" />
        <telerik:RadContextMenu ID="RadMenu1" runat="server" OnItemClick="RadMenu1_ItemClick">
            <Targets><telerik:ContextMenuControlTarget ControlID="Grid_Device" /></Targets>
            <Items>
                <telerik:RadMenuItem Text="Restart  Device" />
                <telerik:RadMenuItem Text="Reset OP Stamp" />
                <telerik:RadMenuItem Text="Reset Transaction Stamp" />
                <telerik:RadMenuItem Text="Sync Time with Server" />
                <telerik:RadMenuItem Text="Clear Admin Privilege" />
                <telerik:RadMenuItem Text="CLEAR Att LOG" />
                <telerik:RadMenuItem Text="Change GateWay" />
                <telerik:RadMenuItem Text="Change IpAddress" />
                <telerik:RadMenuItem Text="Change SubNetMask" />
                <telerik:RadMenuItem Text="Change WebServerIP" />
                <telerik:RadMenuItem Text="Change WebServerPort" />
            </Items>
        </telerik:RadContextMenu>
        <p><asp:Button ID="btn_DevicePushDetails" runat="server" Text="Push Details" OnClick="btn_DevicePushDetails_OnClick" /></p>
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Device_NeedDataSource" OnItemCreated="Grid_Device_ItemCreated" OnDeleteCommand="Grid_Device_OnDeleteCommand">
            <MasterTableView DataKeyNames="DeviceId,SerialNumber" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Device" OnClientClick="return ShowEditForm('0','-1');" />
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="DeviceId" DataField="DeviceId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="DeviceSName" DataField="DeviceSName" HeaderText="Device Name" />
                    <telerik:GridBoundColumn UniqueName="SerialNumber" DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn UniqueName="DeviceDirection" DataField="DeviceDirection" HeaderText="Direction" />
                    <telerik:GridBoundColumn UniqueName="DeviceLocation" DataField="DeviceLocation" HeaderText="Location" />
                    <telerik:GridTemplateColumn UniqueName="Status" HeaderText="Status">
                        <ItemTemplate><asp:Label ID="lbl_Status" runat="server" ForeColor='<%# ChangeColorOnDeviceStatusCheck(Eval("LastPing").ToString(), Eval("TimeOut").ToString()) %>' Text='<%# "Last ping: " + ParseLastPing(Eval("LastPing").ToString()) %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridHyperLinkColumn UniqueName="ViewUsersInDevice" Text="Users" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this device?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadWindow ID="Wnd_DeviceSetOption" runat="server" Title="Set Option">
            <ContentTemplate>
                <p>Value <asp:TextBox ID="txt_Value" runat="server" /> <asp:Button ID="btn_ChangeValue" runat="server" Text="Submit" OnClick="btn_ChangeValue_OnClick" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadWindow ID="DevicePushDialog" runat="server" Title="Device Push Details">
            <ContentTemplate>
                <p><asp:CheckBox ID="chk_IsRealTime" runat="server" Text="Real time" /> Trans times <asp:TextBox ID="txt_TransTimes" runat="server" /> Time zone <asp:TextBox ID="txt_TimeZone" runat="server" /> Trans interval <asp:TextBox ID="txt_TransInterval" runat="server" /></p>
                <p><asp:CheckBox ID="chk_AttLog" runat="server" Text="AttLog" /> <asp:CheckBox ID="chk_OpLog" runat="server" Text="OpLog" /> <asp:CheckBox ID="chk_AttPhoto" runat="server" Text="AttPhoto" /> <asp:CheckBox ID="chk_EnrollFP" runat="server" Text="EnrollFP" /> <asp:CheckBox ID="chk_EnrollUser" runat="server" Text="EnrollUser" />
                   <asp:CheckBox ID="chk_FPImag" runat="server" Text="FPImag" /> <asp:CheckBox ID="chk_ChgUser" runat="server" Text="ChgUser" /> <asp:CheckBox ID="chk_ChgFP" runat="server" Text="ChgFP" /> <asp:CheckBox ID="chk_FACE" runat="server" Text="FACE" /> <asp:CheckBox ID="chk_UserPic" runat="server" Text="UserPic" /></p>
                <p><asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" /> <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="BlockUnblockUsersInDevice" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Block / Unblock Users in Device</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="ralp" runat="server" />
        <p><telerik:RadButton ID="btn_Block" runat="server" Text="Block" OnClick="btn_Block_OnClick" /> <telerik:RadButton ID="btn_UnBlock" runat="server" Text="Unblock" OnClick="btn_UnBlock_OnClick" /></p>
        <telerik:RadSplitter ID="RadSplitter1" runat="server">
            <telerik:RadPane ID="LeftPane" runat="server">
                <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowMultiRowSelection="true"
                    OnNeedDataSource="Grid_Device_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
                    <MasterTableView DataKeyNames="DeviceId" AutoGenerateColumns="false">
                        <Columns>
                            <telerik:GridClientSelectColumn UniqueName="rowselect" />
                            <telerik:GridBoundColumn UniqueName="DeviceSName" DataField="DeviceSName" HeaderText="Device" />
                            <telerik:GridBoundColumn UniqueName="SerialNumber" DataField="SerialNumber" HeaderText="Serial Number" />
                            <telerik:GridTemplateColumn UniqueName="Status" HeaderText="Status">
                                <ItemTemplate><asp:Label ID="lbl_Status" runat="server" Text="&#9679;" ForeColor='<%# ChangeColorOnDeviceStatusCheck(Eval("LastPing").ToString(), Eval("TimeOut").ToString()) %>' /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadPane>
            <telerik:RadSplitBar ID="RadSplitBar1" runat="server" />
            <telerik:RadPane ID="MiddlePane" runat="server">
                <telerik:RadGrid ID="Grid_Users" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowFilteringByColumn="true" PageSize="500" AllowMultiRowSelection="true"
                    OnNeedDataSource="Grid_Users_NeedDataSource" OnItemCreated="Grid_UIsers_ItemCreated">
                    <MasterTableView DataKeyNames="EmployeeCodeInDevice" AutoGenerateColumns="false">
                        <Columns>
                            <telerik:GridClientSelectColumn UniqueName="rowselect" />
                            <telerik:GridBoundColumn UniqueName="EmployeeCodeInDevice" DataField="EmployeeCodeInDevice" HeaderText="Code in Device" />
                            <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                            <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                            <telerik:GridBoundColumn UniqueName="DetailedPrivilege" DataField="DetailedPrivilege" AllowFiltering="false" HeaderText="Privilege" />
                            <telerik:GridBoundColumn UniqueName="FPCount" DataField="FPCount" AllowFiltering="false" HeaderText="FP" />
                            <telerik:GridBoundColumn UniqueName="IsPassword" DataField="IsPassword" AllowFiltering="false" HeaderText="Password" />
                            <telerik:GridBoundColumn UniqueName="CardNumber" DataField="CardNumber" AllowFiltering="false" HeaderText="Card No." />
                            <telerik:GridBoundColumn UniqueName="Privilege" DataField="Privilege" Display="false" />
                            <telerik:GridBoundColumn UniqueName="BioPassword" DataField="BioPassword" Display="false" />
                            <telerik:GridBoundColumn UniqueName="FPs" DataField="FPs" Display="false" />
                            <telerik:GridBoundColumn UniqueName="FPIndexes" DataField="FPIndexes" Display="false" />
                            <telerik:GridBoundColumn UniqueName="IsFaceTmp" DataField="IsFaceTmp" Display="false" />
                            <telerik:GridBoundColumn UniqueName="FaceTmp" DataField="FaceTmp" Display="false" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadPane>
        </telerik:RadSplitter>
    </form>
</body>
</html>

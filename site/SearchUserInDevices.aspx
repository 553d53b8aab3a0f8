<%@ Page Language="C#" AutoEventWireup="true" Inherits="SearchUserInDevices" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Search User in Devices</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>Employee <asp:DropDownList ID="drp_EmployeeDeviceCode" runat="server" /> <asp:Button ID="btn_Filter" runat="server" Text="Search" OnClick="btn_Filter_OnClick" /></p>
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" OnNeedDataSource="Grid_Device_NeedDataSource">
            <MasterTableView DataKeyNames="DeviceId" AutoGenerateColumns="false" NoMasterRecordsText="The user is not enrolled in any device.">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="DeviceSName" DataField="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn UniqueName="SerialNumber" DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn UniqueName="DeviceLocation" DataField="DeviceLocation" HeaderText="Location" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCodeInDevice" DataField="EmployeeCodeInDevice" HeaderText="Code in Device" />
                    <telerik:GridTemplateColumn UniqueName="Status" HeaderText="Status">
                        <ItemTemplate><asp:Label ID="lbl_Status" runat="server" Text="&#9679;" ForeColor='<%# ChangeColorOnDeviceStatusCheck(Eval("LastPing").ToString(), Eval("TimeOut").ToString()) %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

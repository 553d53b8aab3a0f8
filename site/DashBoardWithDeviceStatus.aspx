<%@ Page Language="C#" AutoEventWireup="true" Inherits="DashBoardWithDeviceStatus" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Dashboard</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <p>Company <asp:DropDownList ID="drp_Company" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_Company_SelectedIndexChanged" /></p>
        <telerik:RadHtmlChart ID="PieChart4" runat="server">
            <PlotArea><Series><telerik:PieSeries Name="Today" /></Series></PlotArea>
        </telerik:RadHtmlChart>
        <h3>Connected devices</h3>
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_Device_NeedDataSource">
            <MasterTableView AutoGenerateColumns="false" NoMasterRecordsText="No device connected.">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="DeviceSName" DataField="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn UniqueName="SerialNumber" DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn UniqueName="DeviceLocation" DataField="DeviceLocation" HeaderText="Location" />
                    <telerik:GridBoundColumn UniqueName="LastPing" DataField="LastPing" HeaderText="Last Ping" DataFormatString="{0:dd-MMM-yyyy HH:mm}" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <h3>Disconnected devices</h3>
        <telerik:RadGrid ID="dg_DeviceDisconnected" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dg_DeviceDisconnected_NeedDataSource">
            <MasterTableView AutoGenerateColumns="false" NoMasterRecordsText="No device disconnected.">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="DeviceSName" DataField="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn UniqueName="SerialNumber" DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn UniqueName="DeviceLocation" DataField="DeviceLocation" HeaderText="Location" />
                    <telerik:GridBoundColumn UniqueName="LastPing" DataField="LastPing" HeaderText="Last Ping" DataFormatString="{0:dd-MMM-yyyy HH:mm}" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

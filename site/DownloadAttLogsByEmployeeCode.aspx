<%@ Page Language="C#" AutoEventWireup="true" Inherits="DownloadAttLogsByEmployeeCode" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Download Attendance Logs by Employee</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <p>Employee <asp:DropDownList ID="drp_EmployeeDeviceCode" runat="server" /></p>
        <p>From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
           <telerik:RadButton ID="btn_DownloadLogs" runat="server" Text="Download Logs" OnClick="btn_DownloadLogs_OnClick" /></p>
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowMultiRowSelection="true" OnNeedDataSource="Grid_Device_NeedDataSource">
            <MasterTableView DataKeyNames="DeviceId" AutoGenerateColumns="false">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="DeviceName" DataField="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn UniqueName="SerialNumber" DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridTemplateColumn UniqueName="Status" HeaderText="Status">
                        <ItemTemplate><asp:Label ID="lbl_Status" runat="server" Text="&#9679;" ForeColor='<%# ChangeColorOnDeviceStatusCheck(Eval("LastPing").ToString(), Eval("TimeOut").ToString()) %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

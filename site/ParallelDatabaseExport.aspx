<%@ Page Language="C#" AutoEventWireup="true" Inherits="ParallelDatabaseExportDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Parallel Database Export</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ParallelDatabaseExportDialog" runat="server" Title="Parallel Database Export" VisibleOnPageLoad="true">
            <ContentTemplate>
                <p><asp:CheckBox ID="chk_IsParallelDatabaseExport" runat="server" Text="Export attendance logs to a parallel database" /></p>
                <p>Database type <asp:DropDownList ID="drp_DatabaseType" runat="server"><asp:ListItem>SQL Server</asp:ListItem><asp:ListItem>Oracle</asp:ListItem></asp:DropDownList>
                   Authentication <asp:DropDownList ID="drp_AuthenticationType" runat="server"><asp:ListItem>Windows Authentication</asp:ListItem><asp:ListItem>SQL Server Authentication</asp:ListItem></asp:DropDownList></p>
                <p>Server <asp:TextBox ID="txt_DatabaseServer" runat="server" /> Database <asp:TextBox ID="txt_DatabaseName" runat="server" /> Port <asp:TextBox ID="txt_PortNumber" runat="server" /> Service (Oracle) <asp:TextBox ID="txt_ServiceName" runat="server" /></p>
                <p>User <asp:TextBox ID="txt_UserName" runat="server" /> Password <asp:TextBox ID="txt_Password" runat="server" /></p>
                <p>Table <asp:TextBox ID="txt_TableName" runat="server" /></p>
                <table>
                    <tr><th>Field</th><th>Column in the parallel table</th><th>Format / value</th><th>Unique</th></tr>
<tr><td>Employee code in device</td><td><asp:TextBox ID="txt_EmployeeCodeInDevice" runat="server" /></td><td>length <asp:TextBox ID="txt_EmployeeCodeInDeviceLength" runat="server" /> <asp:CheckBox ID="chk_EmployeeCodeInDevicePrefixText" runat="server" Text="prefix" /> <asp:TextBox ID="txt_EmployeeCodeInDevicePrefixText" runat="server" /></td><td><asp:CheckBox ID="chk_IsEmpDeviceCodeUnique" runat="server" Text="" /></td></tr>
<tr><td>Employee code</td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /></td><td>length <asp:TextBox ID="txt_EmployeeCodePrefixLength" runat="server" /> <asp:CheckBox ID="chk_EmployeeCodePrefixText" runat="server" Text="prefix" /> <asp:TextBox ID="txt_EmployeeCodePrefixText" runat="server" /></td><td><asp:CheckBox ID="chk_IsEmpCodeUnique" runat="server" Text="" /></td></tr>
<tr><td>Log date</td><td><asp:TextBox ID="txt_LogDate" runat="server" /></td><td><asp:TextBox ID="txt_LogDateFormat" runat="server" /></td><td><asp:CheckBox ID="chk_IsLogDateUnique" runat="server" Text="" /></td></tr>
<tr><td>Log time</td><td><asp:TextBox ID="txt_LogTime" runat="server" /></td><td><asp:TextBox ID="txt_LogTimeFormat" runat="server" /></td><td><asp:CheckBox ID="chk_IsLogTimeUnique" runat="server" Text="" /></td></tr>
<tr><td>Log date-time</td><td><asp:TextBox ID="txt_LogDateTime" runat="server" /></td><td><asp:TextBox ID="txt_LogDateTimeFormat" runat="server" /></td><td><asp:CheckBox ID="chk_IsLogDateTimeUnique" runat="server" Text="" /></td></tr>
<tr><td>RFID</td><td><asp:TextBox ID="txt_RFID" runat="server" /></td><td></td><td><asp:CheckBox ID="chk_IsRFIDUnique" runat="server" Text="" /></td></tr>
<tr><td>RFID no. with issue no.</td><td><asp:TextBox ID="txt_RFIDNoWithIssueNoMappedField" runat="server" /></td><td>issue no. <asp:TextBox ID="txt_RFIDIssueNoMappedField" runat="server" /></td><td><asp:CheckBox ID="chk_IsRFIDNoWithIssueNoUnique" runat="server" Text="" /></td></tr>
<tr><td>Device name</td><td><asp:TextBox ID="txt_DeviceName" runat="server" /></td><td></td><td></td></tr>
<tr><td>Device id</td><td><asp:TextBox ID="txt_DeviceId" runat="server" /></td><td>prefix length <asp:TextBox ID="txt_DeviceIdPrefixLength" runat="server" /> prefix <asp:TextBox ID="txt_DeviceIdPrefixText" runat="server" /></td><td></td></tr>
<tr><td>Punch direction</td><td><asp:TextBox ID="txt_PunchDirection" runat="server" /></td><td>in <asp:TextBox ID="txt_In" runat="server" /> out <asp:TextBox ID="txt_Out" runat="server" /></td><td></td></tr>
<tr><td>Work code</td><td><asp:TextBox ID="txt_WorkCode" runat="server" /></td><td></td><td></td></tr>
<tr><td>Download date</td><td><asp:TextBox ID="txt_DownloadDate" runat="server" /></td><td><asp:TextBox ID="txt_DownloadDateFormat" runat="server" /></td><td></td></tr>
<tr><td>Reserved field 1</td><td><asp:TextBox ID="txt_ReservedField1" runat="server" /></td><td><asp:TextBox ID="txt_ReservedField1Value" runat="server" /></td><td></td></tr>
<tr><td>Reserved field 2</td><td><asp:TextBox ID="txt_ReservedField2" runat="server" /></td><td><asp:TextBox ID="txt_ReservedField2Value" runat="server" /></td><td></td></tr>
<tr><td>Reserved field 3</td><td><asp:TextBox ID="txt_ReservedField3" runat="server" /></td><td><asp:TextBox ID="txt_ReservedField3Value" runat="server" /></td><td></td></tr>
                </table>
                <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                   <telerik:RadButton ID="btn_TestConnection" runat="server" Text="Test Connection" OnClick="btn_TestConnection_OnClick" />
                   <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

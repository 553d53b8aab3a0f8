<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceUsers" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Users</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <p><a href="Devices.aspx">Devices</a> <asp:LinkButton ID="lnk_BlockUsers" runat="server" Text="Block Users" OnClick="lnk_BlockUsers_OnClick" /> <asp:LinkButton ID="lnk_UnBlockUsers" runat="server" Text="Unblock Users" OnClick="lnk_UnBlockUsers_OnClick" /></p>
        <telerik:RadGrid ID="Grid_Users" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowSorting="true" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Users_NeedDataSource" OnItemCreated="Grid_UIsers_ItemCreated" OnItemDataBound="Grid_User_ItemDataBound"
            OnUpdateCommand="Grid_User_UpdateCommand" OnItemCommand="Grid_Users_ItemCommand" OnDeleteCommand="Grid_User_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeCodeInDevice,EmployeeName,BioPassword,CardNumber,Privilege,EmployeeDeviceName,SerialNumber" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                    <asp:LinkButton ID="btnExport" runat="server" Text="Export to Excel" CommandName="ExportToExcel" />
                    <asp:LinkButton ID="btnDelete" runat="server" Text="Delete selected users" CommandName="Delete" OnClientClick="return confirm('Delete the selected users from the device?');" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCodeInDevice" DataField="EmployeeCodeInDevice" HeaderText="Code in Device" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="Company" DataField="Company" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="Department" DataField="Department" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="DetailedPrivilege" DataField="DetailedPrivilege" HeaderText="Privilege" />
                    <telerik:GridBoundColumn UniqueName="FPCount" DataField="FPCount" HeaderText="FP" />
                    <telerik:GridBoundColumn UniqueName="IsPassword" DataField="IsPassword" HeaderText="Password" />
                    <telerik:GridBoundColumn UniqueName="CardNumber" DataField="CardNumber" HeaderText="Card No." />
                    <telerik:GridBoundColumn UniqueName="SerialNumber" DataField="SerialNumber" Display="false" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <p>Code in device <asp:TextBox ID="txt_EmployeeCodeInDevice" runat="server" ReadOnly="true" /> Device <asp:Label ID="lbl_SeriaNumber" runat="server" /></p>
                        <p>Name <asp:TextBox ID="txt_Name" runat="server" /> Name in device <asp:TextBox ID="txt_EmployeeDeviceName" runat="server" /></p>
                        <p>Privilege <asp:DropDownList ID="drp_Privilege" runat="server"><asp:ListItem Value="0">Common User</asp:ListItem><asp:ListItem Value="2">Administrator</asp:ListItem><asp:ListItem Value="14">Super Admin</asp:ListItem></asp:DropDownList>
                           Password <asp:TextBox ID="txt_Password" runat="server" /> Card No. <asp:TextBox ID="txt_CardNumber" runat="server" /></p>
                        <p><asp:Button ID="btnUpdate" runat="server" Text="Update" CommandName="Update" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" CommandName="Cancel" /></p>
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

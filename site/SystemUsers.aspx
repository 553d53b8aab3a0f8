<%@ Page Language="C#" AutoEventWireup="true" Inherits="SystemUsers" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>System Users</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_SystemUser" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            OnNeedDataSource="Grid_SystemUser_NeedDataSource" OnItemDataBound="Grid_SystemUser_ItemDataBound"
            OnUpdateCommand="Grid_SystemUser_UpdateCommand" OnDeleteCommand="Grid_SystemUser_OnDeleteCommand">
            <MasterTableView DataKeyNames="UserId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add System User" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="LoginName" DataField="LoginName" HeaderText="Login Name" />
                    <telerik:GridBoundColumn UniqueName="RoleName" DataField="RoleName" HeaderText="Role Name" />
                    <telerik:GridBoundColumn UniqueName="IsAdmin" DataField="IsAdmin" HeaderText="Is Admin" />
                    <telerik:GridBoundColumn UniqueName="UserId" DataField="UserId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this user?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="New System User">
                    <FormTemplate>
                        <p>Login Name <asp:TextBox ID="txt_LoginName" runat="server" MaxLength="50" /></p>
                        <p>Password <asp:TextBox ID="txt_Password" runat="server" TextMode="Password" /></p>
                        <p>Role Name <asp:TextBox ID="txt_RoleName" runat="server" /></p>
                        <p><asp:CheckBox ID="Chk_IsAdmin" runat="server" Text="Is Admin" />
                           <asp:CheckBox ID="chk_InVisible" runat="server" Text="Can Access Invisible Company" AutoPostBack="true" OnCheckedChanged="chk_InVisible_OnCheckedChanged" /></p>
                        <p>Employee Code <asp:TextBox ID="txt_EmployeeCode" runat="server" /></p>
                        <p>Companies <asp:ListBox ID="lst_Companies" runat="server" SelectionMode="Multiple" /></p>
                        <telerik:RadTreeView ID="TV_Permissions" runat="server" CheckBoxes="true" />
                        <p><asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                           <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" /></p>
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

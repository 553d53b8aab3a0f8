<%@ Page Language="C#" AutoEventWireup="true" Inherits="Projects" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Projects</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Project" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_Project_NeedDataSource" OnItemDataBound="Grid_Project_ItemDataBound"
            OnUpdateCommand="Grid_Project_UpdateCommand" OnDeleteCommand="Grid_Project_OnDeleteCommand">
            <MasterTableView DataKeyNames="ProjectId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Project" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="ProjectName" DataField="ProjectName" HeaderText="Project Name" />
                    <telerik:GridBoundColumn UniqueName="CustomerName" DataField="CustomerName" HeaderText="Customer" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Project Admin" />
                    <telerik:GridBoundColumn UniqueName="Description" DataField="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn UniqueName="ProjectId" DataField="ProjectId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this project?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <p>Customer<br /><asp:DropDownList ID="drp_CustomerName" runat="server" /></p>
                        <p>Project Name<br /><asp:TextBox ID="txt_Name" runat="server" MaxLength="50" /></p>
                        <p>Project Admin<br /><asp:DropDownList ID="drp_ProjectAdmin" runat="server" /></p>
                        <p>Description<br /><asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></p>
                        <asp:Button ID="btn_Update" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btn_Cancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

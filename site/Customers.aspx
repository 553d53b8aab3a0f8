<%@ Page Language="C#" AutoEventWireup="true" Inherits="Customers" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Customers</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Customer" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_Customer_NeedDataSource" OnItemDataBound="Grid_Customer_ItemDataBound"
            OnUpdateCommand="Grid_Customer_UpdateCommand" OnDeleteCommand="Grid_Customer_OnDeleteCommand">
            <MasterTableView DataKeyNames="CustomerId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Customer" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="CustomerName" DataField="CustomerName" HeaderText="Customer Name" />
                    <telerik:GridBoundColumn UniqueName="Description" DataField="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn UniqueName="CustomerId" DataField="CustomerId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this customer?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <p>Customer Name<br /><asp:TextBox ID="txt_Name" runat="server" MaxLength="50" /></p>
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

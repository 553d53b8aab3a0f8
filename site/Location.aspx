<%@ Page Language="C#" AutoEventWireup="true" Inherits="Location" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Location</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_LocationsName" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_LocationsName_NeedDataSource" OnItemDataBound="Grid_LocationsName_ItemDataBound"
            OnUpdateCommand="Grid_LocationsName_UpdateCommand" OnDeleteCommand="Grid_LocationsName_OnDeleteCommand">
            <MasterTableView DataKeyNames="LocationName,LocationCode,LeaveApprovalWorkFlowId,OdApprovalWorkFlowId,AttRegularizeApprovalWorkFlowId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Location" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="LocationName" DataField="LocationName" HeaderText="Location Name" />
                    <telerik:GridBoundColumn UniqueName="LocationCode" DataField="LocationCode" HeaderText="Location Code" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this location?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Add Location" CaptionFormatString="Edit Location">
                    <FormTemplate>
                        <p>Location Name <asp:TextBox ID="txt_LocationName" runat="server" MaxLength="50" />
                            Location Code <asp:TextBox ID="txt_LocationCode" runat="server" MaxLength="50" /></p>
                        <p>Leave approval work-flow <asp:DropDownList ID="drp_LeaveApprovalWorkFlow" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">None</asp:ListItem></asp:DropDownList>
                            Out-door approval work-flow <asp:DropDownList ID="drp_OutDoorApprovalWorkFlow" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">None</asp:ListItem></asp:DropDownList>
                            Attendance approval work-flow <asp:DropDownList ID="drp_AttApprovalWorkFlow" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">None</asp:ListItem></asp:DropDownList></p>
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

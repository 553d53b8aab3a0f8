<%@ Page Language="C#" AutoEventWireup="true" Inherits="JobTitles" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Job Titles</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <telerik:RadGrid ID="Grid_JobTitle" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_JobTitle_NeedDataSource" OnItemDataBound="Grid_JobTitle_ItemDataBound"
            OnUpdateCommand="Grid_JobTitle_UpdateCommand" OnDeleteCommand="Grid_JobTitle_OnDeleteCommand">
            <MasterTableView DataKeyNames="JobTitleId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Job Title" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="JobTitleName" DataField="JobTitleName" HeaderText="Job Title" />
                    <telerik:GridBoundColumn UniqueName="Description" DataField="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn UniqueName="JobTitleId" DataField="JobTitleId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this job title?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Add Job Title" CaptionFormatString="Edit Job Title">
                    <FormTemplate>
                        <p>Job Title <asp:TextBox ID="txt_Name" runat="server" MaxLength="50" /></p>
                        <p>Description <asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></p>
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

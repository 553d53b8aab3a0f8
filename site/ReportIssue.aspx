<%@ Page Language="C#" AutoEventWireup="true" Inherits="ReportIssue" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Report Issue</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_ClientIssue" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
            OnNeedDataSource="Grid_ClientIssue_NeedDataSource" OnUpdateCommand="Grid_ClientIssue_UpdateCommand" OnDeleteCommand="Grid_ClientIssue_OnDeleteCommand">
            <MasterTableView DataKeyNames="ClientIssueId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No issues reported.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Report an Issue" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridBoundColumn UniqueName="ClientIssueId" DataField="ClientIssueId" HeaderText="Issue No" />
                    <telerik:GridBoundColumn UniqueName="OpenTime" DataField="OpenTime" HeaderText="Opened" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                    <telerik:GridBoundColumn UniqueName="Description" DataField="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn UniqueName="Status" DataField="Status" HeaderText="Status" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this issue?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Report an Issue">
                    <FormTemplate>
                        <p>Description<br /><asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" Columns="60" Rows="5" /></p>
                        <p>Attachment <telerik:RadAsyncUpload ID="dlFileName" runat="server" MaxFileInputsCount="1" /></p>
                        <p><asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Submit" />
                           <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" /></p>
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeDocuments" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Employee Documents</title></head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeDocuments" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_EmployeeDocuments_NeedDataSource"
            OnUpdateCommand="Grid_Document_UpdateCommand" OnDeleteCommand="Grid_Document_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeDocumentId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No documents.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Upload Document" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridBoundColumn UniqueName="EmployeeDocumentId" DataField="EmployeeDocumentId" HeaderText="Id" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="DocumentTitle" HeaderText="Document">
                        <ItemTemplate><asp:LinkButton ID="btnlnk" runat="server" Text='<%# Eval("DocumentTitle") %>' OnClick="btnlnk_Click" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="Extension" DataField="Extension" HeaderText="Type" />
                    <telerik:GridBoundColumn UniqueName="UploadedDate" DataField="UploadedDate" HeaderText="Uploaded On" DataFormatString="{0:dd-MMM-yyyy HH:mm}" />
                    <telerik:GridBoundColumn UniqueName="LastModifiedBy" DataField="LastModifiedBy" HeaderText="By" />
                    <telerik:GridTemplateColumn UniqueName="DeleteColumn">
                        <ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Delete" ImageUrl="~/Images/delete.png" OnClientClick="return confirm('Delete this document?');" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        Title <asp:TextBox ID="txt_DocumentTitle" runat="server" />
                        File <asp:FileUpload ID="fld_EmployeeDocument" runat="server" />
                        <asp:Button ID="btn_Save" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btn_Cancel" runat="server" CommandName="Cancel" Text="Cancel" />
                        <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

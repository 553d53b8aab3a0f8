<%@ Page Language="C#" AutoEventWireup="true" Inherits="Candidates" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Candidates</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <p>
            <asp:Label ID="Label1" runat="server" Text="Keywords" /> <asp:TextBox ID="txt_Keywords" runat="server" />
            <asp:Label ID="Label2" runat="server" Text="Applied from" /> <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
            <asp:Label ID="Label3" runat="server" Text="to" /> <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
            <asp:TextBox ID="txt_ResumeSearch" runat="server" Visible="false" />
            <telerik:RadButton ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" />
        </p>
        <telerik:RadGrid ID="Grid_Candidate" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_Candidate_NeedDataSource" OnItemDataBound="Grid_Candidate_ItemDataBound"
            OnUpdateCommand="Grid_Candidate_UpdateCommand" OnDeleteCommand="Grid_Candidate_OnDeleteCommand">
            <MasterTableView DataKeyNames="CandidateId,CandidateName" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Candidate" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="CandidateName" DataField="CandidateName" HeaderText="Candidate" />
                    <telerik:GridBoundColumn UniqueName="VacancyName" DataField="VacancyName" HeaderText="Vacancy" />
                    <telerik:GridBoundColumn UniqueName="JobTitleName" DataField="JobTitleName" HeaderText="Job Title" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Hiring Manager" />
                    <telerik:GridBoundColumn UniqueName="DateOfApplication" DataField="DateOfApplication" HeaderText="Applied on" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="CandidateStatus" DataField="CandidateStatus" HeaderText="Status" />
                    <telerik:GridTemplateColumn UniqueName="Resume" HeaderText="Resume">
                        <ItemTemplate><asp:LinkButton ID="btnlnk" runat="server" Text="Download" OnClick="btnlnk_Click" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="CandidateId" DataField="CandidateId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this candidate?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Add Candidate" CaptionFormatString="Edit Candidate">
                    <FormTemplate>
                        <p>Vacancy <asp:DropDownList ID="drp_Vacancy" runat="server" /></p>
                        <p>Name <asp:TextBox ID="txt_Name" runat="server" MaxLength="50" /></p>
                        <p>Status <asp:DropDownList ID="drp_Status" runat="server">
                            <asp:ListItem Text="Applied" Value="Applied" />
                            <asp:ListItem Text="Shortlisted" Value="Shortlisted" />
                            <asp:ListItem Text="Interviewed" Value="Interviewed" />
                            <asp:ListItem Text="Selected" Value="Selected" />
                            <asp:ListItem Text="Rejected" Value="Rejected" />
                        </asp:DropDownList></p>
                        <p>Address <asp:TextBox ID="txt_Address" runat="server" TextMode="MultiLine" /></p>
                        <p>City <asp:TextBox ID="txt_City" runat="server" /> State <asp:TextBox ID="txt_State" runat="server" />
                           Postal code <asp:TextBox ID="txt_PostalCode" runat="server" /> Country <asp:TextBox ID="txt_Country" runat="server" /></p>
                        <p>Mobile <asp:TextBox ID="txt_MobileNumber" runat="server" /> e-Mail <asp:TextBox ID="txt_eMail" runat="server" /></p>
                        <p><asp:RadioButtonList ID="rbtn_MaritalStatus" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Text="Single" Value="Single" Selected="True" />
                            <asp:ListItem Text="Married" Value="Married" />
                        </asp:RadioButtonList></p>
                        <p>Keywords <asp:TextBox ID="txt_Keywords" runat="server" /></p>
                        <p>Comment <asp:TextBox ID="txt_Comment" runat="server" TextMode="MultiLine" /></p>
                        <p>Date of application <telerik:RadDatePicker ID="DTP_DateOfApplication" runat="server" /></p>
                        <p>Resume (.doc/.docx) <telerik:RadAsyncUpload ID="dlFileName" runat="server" /></p>
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Vacancies" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Vacancies</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <telerik:RadGrid ID="Grid_Vacancy" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_Vacancy_NeedDataSource" OnItemDataBound="Grid_Vacancy_ItemDataBound"
            OnUpdateCommand="Grid_Vacancy_UpdateCommand" OnDeleteCommand="Grid_Vacancy_OnDeleteCommand">
            <MasterTableView DataKeyNames="VacancyId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Vacancy" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="VacancyName" DataField="VacancyName" HeaderText="Vacancy" />
                    <telerik:GridBoundColumn UniqueName="JobTitleName" DataField="JobTitleName" HeaderText="Job Title" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Hiring Manager" />
                    <telerik:GridBoundColumn UniqueName="IsActive" DataField="IsActive" HeaderText="Active" />
                    <telerik:GridBoundColumn UniqueName="VacancyId" DataField="VacancyId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this vacancy?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Add Vacancy" CaptionFormatString="Edit Vacancy">
                    <FormTemplate>
                        <p>Job Title <asp:DropDownList ID="drp_JobTitle" runat="server" /></p>
                        <p>Vacancy <asp:TextBox ID="txt_Name" runat="server" MaxLength="50" /></p>
                        <p>Hiring Manager <telerik:RadComboBox ID="drp_HiringManager" runat="server" /></p>
                        <p>Number of Positions <telerik:RadNumericTextBox ID="txt_NumberOfPosition" runat="server" /></p>
                        <p>Description <asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></p>
                        <p><asp:RadioButtonList ID="rbtn_Active" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Text="Active" Value="1" Selected="True" />
                            <asp:ListItem Text="Inactive" Value="0" />
                        </asp:RadioButtonList></p>
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

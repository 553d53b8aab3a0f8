<%@ Page Language="C#" AutoEventWireup="true" Inherits="Trainings" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Training</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <telerik:RadButton ID="btn_Filter" runat="server" Text="Refresh" OnClick="btn_Filter_OnClick" />
        <telerik:RadGrid ID="Grid_Training" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_Training_NeedDataSource" OnItemDataBound="Grid_Training_ItemDataBound"
            OnUpdateCommand="Grid_Training_UpdateCommand" OnDeleteCommand="Grid_Training_OnDeleteCommand">
            <MasterTableView DataKeyNames="TrainingId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Training" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="CourseName" DataField="CourseName" HeaderText="Course" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="DateSchedule" DataField="DateSchedule" HeaderText="Date" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="TrainingTime" DataField="TrainingTime" HeaderText="Time" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Coordinator" />
                    <telerik:GridBoundColumn UniqueName="Location" DataField="Location" HeaderText="Venue" />
                    <telerik:GridBoundColumn UniqueName="Status" DataField="Status" HeaderText="Status" />
                    <telerik:GridBoundColumn UniqueName="TrainingId" DataField="TrainingId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this training?" />
                </Columns>
                <EditFormSettings EditFormType="Template" InsertCaption="Add Training" CaptionFormatString="Edit Training">
                    <FormTemplate>
                        <p>Course <asp:TextBox ID="txt_CourseName" runat="server" MaxLength="50" /></p>
                        <p>Company <asp:DropDownList ID="drp_Company" runat="server" /></p>
                        <p>Coordinator <asp:DropDownList ID="drp_Coordinator" runat="server" /></p>
                        <p>Date <telerik:RadDatePicker ID="DTP_DateScheduled" runat="server" /></p>
                        <p>Time <telerik:RadTimePicker ID="dtp_BeginTime" runat="server" /></p>
                        <p>Venue <asp:TextBox ID="txt_Location" runat="server" MaxLength="50" /></p>
                        <p>Status <asp:DropDownList ID="drp_Status" runat="server">
                            <asp:ListItem Text="Scheduled" Value="Scheduled" />
                            <asp:ListItem Text="Completed" Value="Completed" />
                            <asp:ListItem Text="Cancelled" Value="Cancelled" />
                        </asp:DropDownList></p>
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

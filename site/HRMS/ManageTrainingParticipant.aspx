<%@ Page Language="C#" AutoEventWireup="true" Inherits="HRMS_ManageTrainingParticipant" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Training Participants</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeTraining" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
            OnNeedDataSource="Grid_EmployeeTraining_NeedDataSource" OnDeleteCommand="Grid_EmployeeTraining_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeTrainingId" AutoGenerateColumns="false">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="CourseName" DataField="CourseName" HeaderText="Course" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="Status" DataField="Status" HeaderText="Status" />
                    <telerik:GridBoundColumn UniqueName="TrainingId" DataField="TrainingId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this training with all its participants?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_GenerateMemo" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Generate Memo</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindow ID="DailyDialog" runat="server" Title="Generate Memo" VisibleOnPageLoad="true">
            <ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        Status <asp:DropDownList ID="drp_Status" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_status_OnSelectedIndexChanged">
                            <asp:ListItem>Absent</asp:ListItem>
                            <asp:ListItem Value="Late Coming\Early Going">Late Coming\Early Going</asp:ListItem>
                            <asp:ListItem>Missed Out Punch</asp:ListItem>
                            <asp:ListItem>Half Day</asp:ListItem>
                        </asp:DropDownList>
                        Company <asp:DropDownList ID="drp_Company" runat="server" />
                        Department <asp:DropDownList ID="drp_Department" runat="server" />
                        Date <telerik:RadDatePicker ID="dtp_Date" runat="server" />
                        <asp:Button ID="btn_ListEmployee" runat="server" Text="List Employees" OnClick="btn_ListEmployee_OnClick" /><br />
                        Subject <asp:TextBox ID="txt_Subject" runat="server" Width="400px" /><br />
                        Memo <asp:TextBox ID="txt_MemoText" runat="server" TextMode="MultiLine" Rows="4" Width="400px" /><br />
                        Signature <asp:TextBox ID="txt_Signature" runat="server" /><br />
                        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="Grid_Employee_NeedDataSource">
                            <MasterTableView AutoGenerateColumns="false" DataKeyNames="EmployeeId" NoMasterRecordsText="No employees.">
                                <Columns>
                                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Code" />
                                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Name" />
                                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" HeaderText="Company" />
                                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                                    <telerik:GridBoundColumn UniqueName="Email" DataField="Email" HeaderText="eMail" />
                                    <telerik:GridBoundColumn UniqueName="StatusCode" DataField="StatusCode" HeaderText="Status" />
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:RadioButtonList ID="rbtn_GenerateType" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Text="Individual" Value="Individual" Selected="True" />
                            <asp:ListItem Text="Summary" Value="Summary" />
                        </asp:RadioButtonList>
                        <asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Text="PDF" Value="PDF" Selected="True" />
                            <asp:ListItem Text="Excel" Value="Excel" />
                        </asp:RadioButtonList>
                        <asp:Button ID="btn_GenerateMemo" runat="server" Text="Generate Memo" OnClick="btn_Generate_OnClick" />
                        <asp:Button ID="btn_SendMail" runat="server" Text="Send Mail" OnClick="btn_SendMail_OnClick" />
                        <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadWindow ID="MailIdDialog" runat="server" Title="Mail Id">
            <ContentTemplate>
                eMail <asp:TextBox ID="txt_eMail" runat="server" />
                <telerik:RadButton ID="btn_Save" runat="server" Text="Send" OnClick="btn_Save_OnClick" />
                <asp:Label ID="lbl_SummaryMessage" runat="server" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="PublicHolidays" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Public Holidays</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Holiday" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_Holiday_NeedDataSource" OnItemDataBound="Grid_Holiday_ItemDataBound"
            OnUpdateCommand="Grid_Holiday_UpdateCommand" OnDeleteCommand="Grid_Holiday_OnDeleteCommand">
            <MasterTableView DataKeyNames="HolidayId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Holiday" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="HolidayDate" DataField="HolidayDate" HeaderText="Date" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="HolidayName" DataField="HolidayName" HeaderText="Holiday" />
                    <telerik:GridBoundColumn UniqueName="HolidayType" DataField="HolidayType" HeaderText="Type" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="Description" DataField="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn UniqueName="HolidayId" DataField="HolidayId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this holiday?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Date</td><td><telerik:RadDatePicker ID="dtp_Date" runat="server" /></td></tr>
                            <tr><td>Holiday</td><td><asp:TextBox ID="txt_Holiday" runat="server" MaxLength="255" /></td></tr>
                            <tr><td>Company</td><td><asp:DropDownList ID="drp_Company" runat="server" /></td></tr>
                            <tr id="tr_HolidayGroup" runat="server" visible="false"><td>Holiday Group</td><td><asp:DropDownList ID="drp_HolidayGroup" runat="server" /></td></tr>
                            <tr><td>Type</td><td>
                                <asp:RadioButtonList ID="rbtn_HolidayType" runat="server" RepeatDirection="Horizontal">
                                    <asp:ListItem Text="Mandatory" Value="Mandatory" Selected="True" />
                                    <asp:ListItem Text="Restricted (optional)" Value="Restricted" />
                                </asp:RadioButtonList>
                                <telerik:RadNumericTextBox ID="mtxt_YearlyLimit" runat="server" Visible="false" />
                            </td></tr>
                            <tr><td>Description</td><td><asp:TextBox ID="txt_Description" runat="server" MaxLength="255" /></td></tr>
                        </table>
                        <asp:Button ID="btn_Update" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btn_Cancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeShiftMonthWise" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Shift Month Wise</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Shift Month Wise" VisibleOnPageLoad="true">
                    <ContentTemplate>
                        <p>Month <asp:DropDownList ID="drp_Month" runat="server" /> Year <asp:DropDownList ID="drp_Year" runat="server" /></p>
                        <p>CSV file: a header line EmployeeCode,01,02,...,31 then one line per employee: EmployeeCode,ShiftCode for each day</p>
                        <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
                        <telerik:RadButton ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                        <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                    </ContentTemplate>
                </telerik:RadWindow>
            </Windows>
        </telerik:RadWindowManager>
    </form>
</body>
</html>

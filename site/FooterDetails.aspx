<%@ Page Language="C#" AutoEventWireup="true" Inherits="FooterDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Vendor Details</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="VendorDetailsDialog" runat="server" Title="Vendor Details" VisibleOnPageLoad="true">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                            <ContentTemplate>
                                <p>Company Name<br /><asp:TextBox ID="txt_CompanyName" runat="server" /></p>
                                <p>Address<br /><asp:TextBox ID="txt_Address" runat="server" TextMode="MultiLine" /></p>
                                <p>Website<br /><asp:TextBox ID="txt_CompanyWebsite" runat="server" /></p>
                                <p>Contact Us<br /><asp:TextBox ID="txt_CompanyContactUs" runat="server" /></p>
                                <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </telerik:RadWindow>
            </Windows>
        </telerik:RadWindowManager>
    </form>
</body>
</html>

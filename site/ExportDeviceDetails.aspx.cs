using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using ralroNor.Data_Access_Layler;

public partial class ExportDeviceDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ExportDevicesDetails();
    }
    public void ExportDevicesDetails()
    {
        DeviceManagement dm = new DeviceManagement();
        string li = dm.ExportDeviceDetails();
        if (li.EndsWith("\n"))
        {
            li = li.Remove(li.LastIndexOf("\n"));
        }
        var lines = li.Split('\n');
        string csvFilePath = Server.MapPath("FileUpload_PostedFile//") + "DeviceDetails_" + Guid.NewGuid().ToString("N") + ".csv";
        System.IO.File.WriteAllText(csvFilePath, li);
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"DeviceDetails.csv\"");
        Response.WriteFile(csvFilePath, true);
        File.Delete(csvFilePath);
        Response.End();    


    }
    public void ExportDeviceOtherDetails()
    {
        DeviceManagement dm = new DeviceManagement();
        string li = dm.ExportDeviceDetails();
        if (li.EndsWith("\n"))
        {
            li = li.Remove(li.LastIndexOf("\n"));
        }
        var lines = li.Split('\n');
        string csvFilePath = Server.MapPath("FileUpload_PostedFile//") + "DeviceDetails_" + Guid.NewGuid().ToString("N") + ".csv";
        System.IO.File.WriteAllLines(csvFilePath, lines);
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"DeviceDetails.csv\"");
        Response.WriteFile(csvFilePath, true);
        File.Delete(csvFilePath);
        Response.End();
    }
}

using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Routing;
using log4net;

namespace ASP
{
    public class global_asax : HttpApplication
    {

        void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup

            Application["IsTriledVersion"] = true;

            Application["IsValidLicenseKey"] = true;

            Application["IsValidEmployeeCount"] = true;

            Application["IsValidDeviceCount"] = true;

            log4net.Config.DOMConfigurator.Configure();

            RegisterRoutes(RouteTable.Routes);
        }

        void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown
        }

        // Mono 6.8 leaves the reset abort of an earlier Response.End/Redirect behind on the pooled thread, and re-raises
        // it in the next request there that catches an exception (HTTP 500 ThreadStateException): a fresh abort clears it.
        void Application_BeginRequest(object sender, EventArgs e)
        {
            try { System.Threading.Thread.CurrentThread.Abort(); }
            catch (System.Threading.ThreadAbortException) { System.Threading.Thread.ResetAbort(); }
        }

        void Application_Error(object sender, EventArgs e)
        {
            Boolean IsShowError = false;

            if (System.Configuration.ConfigurationManager.AppSettings["IsShowError"] != null)
            {
                IsShowError = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsShowError"]);
            }

            Exception lastError = this.Server.GetLastError();

            if (HttpContext.Current.Session != null && HttpContext.Current.Session.Count == 0 && !IsShowError && lastError != null && lastError.InnerException != null && lastError.InnerException.Message.ToUpper().Contains("OBJECT REFERENCE NOT SET TO AN INSTANCE OF AN OBJECT"))
            {


                string url = "{0}://{1}{2}{3}/Default.aspx";
                string Path;
                string jsAlert;
                Path = string.Format(url, HttpContext.Current.Request.Url.Scheme, HttpContext.Current.Request.Url.Host, HttpContext.Current.Request.Url.Port == 80 ? string.Empty : ":" + HttpContext.Current.Request.Url.Port, HttpContext.Current.Request.ApplicationPath);
                jsAlert = "<script type='text/javascript'>" + "window.top.location.href='" + Path + "'" + "<" + "/" + "script>";

                Session.Abandon();

                Response.Write(jsAlert);

                Server.ClearError();
            }      // To let the page finish running we clear the error
        }

        void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started
        }

        void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.
        }

        /// <summary>
        /// Url Rewriting.
        /// To: Set Page Path Style.
        /// </summary>
        /// <param name="routes"></param>
        void RegisterRoutes(RouteCollection routes)
        {
            // Register the default hompage
            routes.MapPageRoute("", "CompanyName/{ClientName}", "~/Default.aspx");
        }
    }
}

// Stand-in for Telerik.Web.UI windows, AJAX holders and buttons (the real library can't be had here): plain markup and postbacks, RadAlert as a script alert.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void AjaxRequestEventHandler(object sender, AjaxRequestEventArgs e);

    public class AjaxRequestEventArgs : EventArgs
    {
        public AjaxRequestEventArgs(string argument)
        {
            Argument = argument;
        }
        public string Argument { get; }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadWindow : WebControl
    {
        public RadWindow() : base(HtmlTextWriterTag.Div) { }

        public string Title { get => ViewState["title"] as string ?? ""; set => ViewState["title"] = value; }
        public string NavigateUrl { get => ViewState["url"] as string ?? ""; set => ViewState["url"] = value; }
        public bool VisibleOnPageLoad { get => ViewState["vpl"] is bool b && b; set => ViewState["vpl"] = value; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single)]
        public ITemplate ContentTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ContentTemplate?.InstantiateIn(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "RadWindow");
            writer.AddAttribute(HtmlTextWriterAttribute.Title, Title);
            writer.AddStyleAttribute("display", VisibleOnPageLoad ? "block" : "none");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"rwTitlebar\">{0}</div>", HttpUtility.HtmlEncode(Title));
            if (NavigateUrl.Length > 0 && VisibleOnPageLoad)
            {
                writer.Write("<iframe src=\"{0}\" style=\"width:100%;height:{1}\"></iframe>", HttpUtility.HtmlAttributeEncode(ResolveUrl(NavigateUrl)), Height.IsEmpty ? "400px" : Height.ToString());
            }
            int indent = writer.Indent;
            writer.Indent = 0; // Mono indents after a multi-line TextBox's leading newline: the tab would enter its value
            base.RenderContents(writer);
            writer.Indent = indent;
        }
    }

    public class RadWindowCollection : List<RadWindow> { }

    [ParseChildren(true), PersistChildren(false)]
    public class RadWindowManager : WebControl
    {
        readonly List<string[]> alerts = new List<string[]>();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadWindowCollection Windows { get; } = new RadWindowCollection();

        public void RadAlert(string text, int? width, int? height, string title, string clientCallBackFunction) => RadAlert(text, width, height, title, clientCallBackFunction, null);

        public void RadAlert(string text, int? width, int? height, string title, string clientCallBackFunction, string imageUrl) => alerts.Add(new[] { text ?? "", title ?? "" });

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            foreach (var window in Windows)
            {
                Controls.Add(window);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientShim.Register(Page);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            RenderChildren(writer);
            foreach (var alert in alerts)
            {
                string plain = HttpUtility.HtmlDecode(Regex.Replace(Regex.Replace(alert[0], @"<br\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", ""));
                writer.Write("<div class=\"rwAlert\" title=\"{0}\" style=\"display:none\">{1}</div>", HttpUtility.HtmlAttributeEncode(alert[1]), alert[0]);
                writer.Write("<script type=\"text/javascript\">alert(\"{0}\");</script>", HttpUtility.JavaScriptStringEncode(plain));
            }
        }
    }

    public class AjaxUpdatedControl : SettingsBag
    {
        public string ControlID { get; set; }
        public string LoadingPanelID { get; set; }
    }

    public class AjaxSetting : SettingsBag
    {
        public string AjaxControlID { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<AjaxUpdatedControl> UpdatedControls { get; } = new List<AjaxUpdatedControl>();
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadAjaxManager : WebControl, IPostBackEventHandler
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<AjaxSetting> AjaxSettings { get; } = new List<AjaxSetting>();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag ClientEvents { get; } = new SettingsBag();
        public event AjaxRequestEventHandler AjaxRequest;

        public void RaisePostBackEvent(string eventArgument) => AjaxRequest?.Invoke(this, new AjaxRequestEventArgs(eventArgument));

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientShim.Register(Page);
            Page?.ClientScript.GetPostBackEventReference(this, "");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<script type=\"text/javascript\">window.__rad=window.__rad||{{}};__rad['{0}']={{ajaxRequest:function(a){{__doPostBack('{1}',a);}}}};</script>", ClientID, UniqueID);
        }
    }

    public class RadScriptManager : ScriptManager
    {
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientShim.Register(Page);
        }
    }

    public class RadFormDecorator : RadHolder { }

    public class RadStyleSheetManager : RadHolder { }

    public class RadAjaxLoadingPanel : Panel
    {
        protected override void Render(HtmlTextWriter writer) { }
    }

    public class RadAjaxPanel : Panel { }

    public class RadCodeBlock : PlaceHolder { }

    public class RadScriptBlock : PlaceHolder { }

    [ParseChildren(true), PersistChildren(false)]
    public class RadButton : Button
    {
        public bool AutoPostBack { get; set; } = true;
        public string OnClientClicked { get; set; } = "";
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Icon { get; } = new SettingsBag();

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            string call = OnClientClicked.Length > 0 ? OnClientClicked + "(this,{});" : "";
            if (!AutoPostBack)
            {
                UseSubmitBehavior = false;
                OnClientClick = call + "return false;";
            }
            else if (call.Length > 0)
            {
                OnClientClick = call;
            }
        }
    }
}

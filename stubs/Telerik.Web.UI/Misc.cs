// Stand-in for Telerik.Web.UI upload, progress, splitter, editor and chart controls (the real library can't be had here): plain HTML and value holders.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI.HtmlChart;
using Telerik.Web.UI.Upload;

namespace Telerik.Web.UI
{
    public class UploadedFile
    {
        readonly HttpPostedFile file;

        internal UploadedFile(HttpPostedFile file)
        {
            this.file = file;
        }

        public string FileName => file.FileName;
        public int ContentLength => file.ContentLength;
        public string ContentType => file.ContentType;
        public Stream InputStream => file.InputStream;
        public string GetName() => file.FileName.Substring(file.FileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        public string GetNameWithoutExtension() => Path.GetFileNameWithoutExtension(GetName());
        public string GetExtension() => Path.GetExtension(GetName());
        public void SaveAs(string fileName) => SaveAs(fileName, true);

        public void SaveAs(string fileName, bool overwrite)
        {
            if (File.Exists(fileName))
            {
                if (!overwrite)
                {
                    throw new IOException("File already exists: " + fileName);
                }
                File.Delete(fileName);
            }
            file.SaveAs(fileName);
        }
    }

    public class UploadedFileCollection : List<UploadedFile> { }

    public class RadAsyncUpload : WebControl
    {
        public RadAsyncUpload() : base(HtmlTextWriterTag.Input) { }

        public bool MultipleFileSelection { get; set; }

        public UploadedFileCollection UploadedFiles
        {
            get
            {
                var files = new UploadedFileCollection();
                var posted = Page?.Request.Files;
                for (int i = 0; posted != null && i < posted.Count; i++)
                {
                    if (posted.AllKeys[i] == UniqueID && posted[i].FileName.Length > 0)
                    {
                        files.Add(new UploadedFile(posted[i]));
                    }
                }
                return files;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page?.Form != null)
            {
                Page.Form.Enctype = "multipart/form-data";
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (MultipleFileSelection)
            {
                writer.AddAttribute("multiple", "multiple");
            }
            base.AddAttributesToRender(writer);
        }
    }

    public class RadUpload : RadAsyncUpload { }

    public class ProgressAreaStrings
    {
        public string UploadedFiles { get; set; }
        public string CurrentFileName { get; set; }
        public string TotalFiles { get; set; }
        public string TotalProgress { get; set; }
        public string Cancel { get; set; }
    }

    public class RadProgressArea : RadHolder
    {
        public string HeaderText { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ProgressAreaStrings Localization { get; } = new ProgressAreaStrings();
    }

    public class RadProgressManager : RadHolder { }

    public class RadProgressContext : ProgressData
    {
        static readonly RadProgressContext Shared = new RadProgressContext();

        public static RadProgressContext Current
        {
            get
            {
                var items = HttpContext.Current?.Items;
                if (items == null)
                {
                    return Shared;
                }
                return (RadProgressContext)(items["RadProgressContext"] ??= new RadProgressContext());
            }
        }
    }

    public class RadSplitter : Panel { }

    public class RadPane : Panel { }

    public class RadSplitBar : RadHolder { }

    public class RadEditor : WebControl, IPostBackDataHandler
    {
        public RadEditor() : base(HtmlTextWriterTag.Textarea) { }

        public string Content { get => ViewState["c"] as string ?? ""; set => ViewState["c"] = value; }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (postCollection[postDataKey] != null)
            {
                Content = postCollection[postDataKey];
            }
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer) => writer.WriteEncodedText(Content);
    }

    [ParseChildren(true)]
    public class PlotArea : SettingsBag
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series { get; } = new SeriesCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag XAxis { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag YAxis { get; } = new SettingsBag();
    }

    public class PieSeries : SeriesBase { }

    [ParseChildren(true), PersistChildren(false)]
    public class RadHtmlChart : WebControl
    {
        public RadHtmlChart() : base(HtmlTextWriterTag.Table) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public PlotArea PlotArea { get; } = new PlotArea();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag ChartTitle { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Legend { get; } = new SettingsBag();

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (var series in PlotArea.Series)
            {
                writer.Write("<tr><th colspan=\"2\">{0}</th></tr>", HttpUtility.HtmlEncode(series.Name));
                foreach (var item in series.Items)
                {
                    string value = string.IsNullOrEmpty(series.LabelsAppearance.DataFormatString) ? Convert.ToString(item.YValue) : string.Format(series.LabelsAppearance.DataFormatString, item.YValue);
                    writer.Write("<tr><td><span style=\"background-color:{0}\">&nbsp;&nbsp;&nbsp;</span> {1}</td><td>{2}</td></tr>", ColorTranslator.ToHtml(item.BackgroundColor), HttpUtility.HtmlEncode(item.Name), HttpUtility.HtmlEncode(value));
                }
            }
        }
    }
}

namespace Telerik.Web.UI.HtmlChart
{
    public class AxisLabelsAppearance : Telerik.Web.UI.SettingsBag
    {
        public string DataFormatString { get; set; }
    }

    [ParseChildren(true)]
    public abstract class SeriesBase : Telerik.Web.UI.SettingsBag
    {
        public string Name { get; set; } = "";
        public string DataFieldY { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AxisLabelsAppearance LabelsAppearance { get; } = new AxisLabelsAppearance();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Telerik.Web.UI.SettingsBag TooltipsAppearance { get; } = new Telerik.Web.UI.SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public PlotArea.SeriesItemCollection Items { get; } = new PlotArea.SeriesItemCollection();
    }

    public class SeriesCollection : List<SeriesBase> { }
}

namespace Telerik.Web.UI.HtmlChart.PlotArea
{
    public class SeriesItem : Telerik.Web.UI.SettingsBag
    {
        public decimal? YValue { get; set; }
        public string Name { get; set; } = "";
        public Color BackgroundColor { get; set; }
    }

    public class SeriesItemCollection : List<SeriesItem> { }
}

namespace Telerik.Web.UI.Upload
{
    public class ProgressData
    {
        public object PrimaryTotal { get; set; }
        public object PrimaryValue { get; set; }
        public object PrimaryPercent { get; set; }
        public object SecondaryTotal { get; set; }
        public object SecondaryValue { get; set; }
        public object SecondaryPercent { get; set; }
        public object CurrentOperationText { get; set; }
        public object TimeEstimated { get; set; }
        public object TimeElapsed { get; set; }
        public object Speed { get; set; }
        public bool OperationComplete { get; set; }
    }
}

namespace Telerik.Charting
{
    public class ChartItemDataBoundEventArgs : EventArgs { }
}

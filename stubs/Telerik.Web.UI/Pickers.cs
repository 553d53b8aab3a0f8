// Stand-in for Telerik.Web.UI input controls and date/time pickers (the real library can't be had here): plain text inputs with fixed value formats.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class DateInputSettings : SettingsBag
    {
        public string DateFormat { get; set; }
        public string DisplayDateFormat { get; set; }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadDatePicker : WebControl, IPostBackDataHandler
    {
        static readonly string[] Formats =
        {
            "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM", "HH:mm", "HH:mm:ss", "H:mm", "h:mm tt",
            "dd/MM/yyyy", "dd-MM-yyyy", "dd-MMM-yyyy", "dd MMM yyyy", "MM/dd/yyyy", "M/d/yyyy", "dd/MM/yyyy HH:mm", "MM/dd/yyyy HH:mm", "M/d/yyyy h:mm:ss tt", "MMM yyyy", "MMMM yyyy",
        };

        public RadDatePicker() : base(HtmlTextWriterTag.Input) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DateInputSettings DateInput { get; } = new DateInputSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Calendar { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag DatePopupButton { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag TimeView { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag TimePopupButton { get; } = new SettingsBag();
        protected virtual string Format => "yyyy-MM-dd";

        public DateTime? SelectedDate
        {
            get => ViewState["d"] as DateTime?;
            set => ViewState["d"] = Normalize(value);
        }

        public object DbSelectedDate
        {
            get => SelectedDate;
            set => SelectedDate = value == null || value is DBNull ? (DateTime?)null : Convert.ToDateTime(value);
        }

        internal virtual DateTime? Normalize(DateTime? value) => value;

        internal virtual DateTime? Parse(string text)
        {
            if (DateTime.TryParseExact(text, Formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var date) || DateTime.TryParse(text, out date))
            {
                return date;
            }
            return null;
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null)
            {
                return false;
            }
            var before = SelectedDate;
            SelectedDate = posted.Trim().Length == 0 ? null : Parse(posted.Trim());
            return before != SelectedDate;
        }

        public void RaisePostDataChangedEvent() { }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedDate?.ToString(Format, CultureInfo.InvariantCulture) ?? "");
            writer.AddAttribute("placeholder", Format);
            base.AddAttributesToRender(writer);
        }
    }

    public class RadDateTimePicker : RadDatePicker
    {
        protected override string Format => "yyyy-MM-dd HH:mm";
    }

    public class RadTimePicker : RadDatePicker
    {
        protected override string Format => "HH:mm";
        public TimeSpan? SelectedTime => SelectedDate?.TimeOfDay;

        internal override DateTime? Parse(string text)
        {
            var parsed = base.Parse(text);
            bool timeOnly = text.IndexOf(':') > 0 && text.IndexOf('-') < 0 && text.IndexOf('/') < 0;
            return parsed.HasValue && timeOnly ? (SelectedDate ?? DateTime.Today).Date + parsed.Value.TimeOfDay : parsed;
        }
    }

    public class RadMonthYearPicker : RadDatePicker
    {
        protected override string Format => "yyyy-MM";
        internal override DateTime? Normalize(DateTime? value) => value.HasValue ? new DateTime(value.Value.Year, value.Value.Month, 1) : value;
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadInputControl : WebControl, IPostBackDataHandler
    {
        public string Text { get => ViewState["t"] as string ?? ""; set => ViewState["t"] = value; }
        public string EmptyMessage { get; set; } = "";
        public bool ReadOnly { get; set; }
        public bool AutoPostBack { get; set; }
        public event EventHandler TextChanged;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag ClientEvents { get; } = new SettingsBag();
        internal virtual bool MultiLine => false;
        internal virtual string InputType => "text";
        protected override HtmlTextWriterTag TagKey => MultiLine ? HtmlTextWriterTag.Textarea : HtmlTextWriterTag.Input;

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || ReadOnly || posted == Text)
            {
                return false;
            }
            Text = posted;
            return true;
        }

        public void RaisePostDataChangedEvent() => TextChanged?.Invoke(this, EventArgs.Empty);

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (AutoPostBack)
            {
                Page?.ClientScript.GetPostBackEventReference(this, "");
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!MultiLine)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
                writer.AddAttribute(HtmlTextWriterAttribute.Value, InputType == "password" ? "" : Text);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (EmptyMessage.Length > 0)
            {
                writer.AddAttribute("placeholder", EmptyMessage);
            }
            if (ReadOnly)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            }
            if (AutoPostBack)
            {
                writer.AddAttribute("onchange", "__doPostBack('" + UniqueID + "','')");
            }
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (MultiLine)
            {
                writer.WriteEncodedText(Text);
            }
        }
    }

    public class RadTextBox : RadInputControl
    {
        public TextBoxMode TextMode { get; set; }
        internal override bool MultiLine => TextMode == TextBoxMode.MultiLine;
        internal override string InputType => TextMode == TextBoxMode.Password ? "password" : "text";
    }

    public class RadNumericTextBox : RadInputControl
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag NumberFormat { get; } = new SettingsBag();

        public double? Value
        {
            get => double.TryParse(Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double v) ? v : (double?)null;
            set => Text = value?.ToString(CultureInfo.InvariantCulture) ?? "";
        }
    }
}

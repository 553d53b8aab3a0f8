// Stand-in for Telerik.Web.UI RadComboBox (the real library can't be had here): a <select> (or a text box with a list when custom text is allowed).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadComboBoxItem : ControlItem
    {
        static long counter;
        bool selected;
        internal long Stamp;

        public RadComboBoxItem() { }

        public RadComboBoxItem(string text) : this(text, text) { }

        public RadComboBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public bool Selected
        {
            get => selected;
            set
            {
                selected = value;
                Stamp = value ? ++counter : 0;
            }
        }

        public bool Checked { get; set; }
        internal override bool Flag { get => Selected; set => Selected = value; }
    }

    public class RadComboBoxItemCollection : List<RadComboBoxItem>
    {
        public RadComboBoxItem FindItemByValue(string value) => this.FirstOrDefault(i => i.Value == value);
        public RadComboBoxItem FindItemByText(string text) => this.FirstOrDefault(i => i.Text == text);
        public int FindItemIndexByValue(string value) => FindIndex(i => i.Value == value);
        public int FindItemIndexByText(string text) => FindIndex(i => i.Text == text);
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadComboBox : BaseDataBoundControl, IPostBackDataHandler
    {
        string customText = "";

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadComboBoxItemCollection Items { get; } = new RadComboBoxItemCollection();
        public string DataTextField { get; set; } = "";
        public string DataValueField { get; set; } = "";
        public bool AutoPostBack { get; set; }
        public bool AllowCustomText { get; set; }
        public bool AppendDataBoundItems { get; set; }
        public string EmptyMessage { get; set; } = "";
        public event EventHandler SelectedIndexChanged;
        public event EventHandler TextChanged;

        bool Editable => AllowCustomText || EmptyMessage.Length > 0;

        public RadComboBoxItem SelectedItem
        {
            get
            {
                var item = Items.Where(i => i.Selected).OrderByDescending(i => i.Stamp).FirstOrDefault();
                return item ?? (Editable ? null : Items.FirstOrDefault());
            }
        }

        public int SelectedIndex
        {
            get => Items.IndexOf(SelectedItem);
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Selected = i == value;
                }
            }
        }

        public string SelectedValue
        {
            get => SelectedItem?.Value ?? "";
            set
            {
                int index = Items.FindItemIndexByValue(value);
                if (index >= 0 || Editable)
                {
                    SelectedIndex = index;
                }
            }
        }

        public string Text
        {
            get => SelectedItem?.Text ?? customText;
            set
            {
                customText = value ?? "";
                int index = Items.FindItemIndexByText(customText);
                if (index >= 0 || Editable)
                {
                    SelectedIndex = index;
                }
            }
        }

        public RadComboBoxItem FindItemByValue(string value) => Items.FindItemByValue(value);
        public RadComboBoxItem FindItemByText(string text) => Items.FindItemByText(text);

        public override void DataBind() => PerformSelect();

        protected override void PerformSelect()
        {
            OnDataBinding(EventArgs.Empty);
            var list = ItemState.Resolve(DataSource);
            if (list != null)
            {
                if (!AppendDataBoundItems)
                {
                    Items.Clear();
                }
                foreach (object row in list)
                {
                    Items.Add(new RadComboBoxItem(Convert.ToString(ItemState.Eval(row, DataTextField)), Convert.ToString(ItemState.Eval(row, DataValueField.Length > 0 ? DataValueField : DataTextField))));
                }
            }
            OnDataBound(EventArgs.Empty);
        }

        protected override void ValidateDataSource(object dataSource) { }

        protected override void EnsureDataBound() { }

        protected override object SaveViewState()
        {
            var selected = SelectedItem;
            return new object[] { base.SaveViewState(), ItemState.Save(Items), Items.IndexOf(selected), customText };
        }

        protected override void LoadViewState(object savedState)
        {
            var state = (object[])savedState;
            base.LoadViewState(state[0]);
            ItemState.Load(Items, state[1]);
            SelectedIndex = (int)state[2];
            customText = (string)state[3];
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null)
            {
                return false;
            }
            int before = SelectedIndex;
            string text = Text;
            if (Editable)
            {
                Text = posted;
            }
            else
            {
                SelectedValue = posted;
            }
            return before != SelectedIndex || text != Text;
        }

        public void RaisePostDataChangedEvent()
        {
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            TextChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (AutoPostBack)
            {
                Page?.ClientScript.GetPostBackEventReference(this, "");
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (AutoPostBack)
            {
                writer.AddAttribute("onchange", "__doPostBack('" + UniqueID + "','')");
            }
            AddAttributesToRender(writer);
            var selected = SelectedItem;
            if (Editable)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
                writer.AddAttribute("placeholder", EmptyMessage);
                writer.AddAttribute("list", ClientID + "_list");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
                writer.Write("<datalist id=\"{0}_list\">", ClientID);
                foreach (var item in Items.Where(i => i.Visible))
                {
                    writer.Write("<option value=\"{0}\"></option>", HttpUtility.HtmlAttributeEncode(item.Text));
                }
                writer.Write("</datalist>");
                return;
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            foreach (var item in Items.Where(i => i.Visible))
            {
                writer.Write("<option value=\"{0}\"{1}{2}>{3}</option>", HttpUtility.HtmlAttributeEncode(item.Value), item == selected ? " selected=\"selected\"" : "", item.Enabled ? "" : " disabled=\"disabled\"", HttpUtility.HtmlEncode(item.Text));
            }
            writer.RenderEndTag();
        }
    }
}

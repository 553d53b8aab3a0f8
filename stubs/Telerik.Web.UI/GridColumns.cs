// Stand-in for Telerik.Web.UI grid columns (the real library can't be had here): each column fills the cells of its grid rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridButtonColumnType { LinkButton, PushButton, ImageButton }

    [ParseChildren(true)]
    public abstract class GridColumn : IAttributeAccessor
    {
        string uniqueName, sortExpression;
        readonly SettingsBag extra = new SettingsBag();

        public string UniqueName { get => uniqueName ?? DefaultUniqueName; set => uniqueName = value; }
        public string HeaderText { get; set; } = "";
        public string DataField { get; set; } = "";
        public string SortExpression { get => sortExpression ?? DataField; set => sortExpression = value; }
        public bool Visible { get; set; } = true;
        public bool Display { get; set; } = true;
        public bool AllowSorting { get; set; } = true;
        public bool AllowFiltering { get; set; } = true;
        public bool ReadOnly { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle { get; } = new TableItemStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle ItemStyle { get; } = new TableItemStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle FooterStyle { get; } = new TableItemStyle();
        public GridTableView Owner { get; internal set; }
        internal int Index;
        protected virtual string DefaultUniqueName => DataField;
        internal virtual bool IsStructure => false;
        string IAttributeAccessor.GetAttribute(string key) => extra[key];
        void IAttributeAccessor.SetAttribute(string key, string value) => extra[key] = value;

        internal virtual void InitializeCell(TableCell cell, GridItem item) { }

        internal virtual void BindCell(TableCell cell, GridItem item) { }

        internal virtual void InitializeHeaderCell(TableCell cell)
        {
            if (Owner.AllowSorting && AllowSorting && !IsStructure && !string.IsNullOrEmpty(SortExpression))
            {
                cell.Controls.Add(new LinkButton { ID = "s" + Index, CommandName = "Sort", CommandArgument = SortExpression });
            }
        }

        internal string CellId => "c" + Index;

        internal static string Format(object value, string format)
        {
            if (value == null || value is DBNull || value.ToString().Length == 0)
            {
                return "&nbsp;";
            }
            return string.IsNullOrEmpty(format) ? value.ToString() : string.Format(format, value);
        }

        internal static bool ToBool(object value)
        {
            switch (value)
            {
                case bool b: return b;
                case null: case DBNull _: return false;
                case string s: return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
                default: return Convert.ToDouble(value) != 0;
            }
        }
    }

    public class GridBoundColumn : GridColumn
    {
        public string DataFormatString { get; set; }

        internal override void BindCell(TableCell cell, GridItem item) => cell.Text = DataField.Length == 0 ? "&nbsp;" : Format(ItemState.Eval(item.DataItem, DataField), DataFormatString);
    }

    public class GridDateTimeColumn : GridBoundColumn { }

    public class GridNumericColumn : GridBoundColumn { }

    public class GridTemplateColumn : GridColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate ItemTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate HeaderTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate EditItemTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate FooterTemplate { get; set; }

        internal override void InitializeCell(TableCell cell, GridItem item) => ItemTemplate?.InstantiateIn(cell);

        internal override void InitializeHeaderCell(TableCell cell)
        {
            if (HeaderTemplate != null)
            {
                HeaderTemplate.InstantiateIn(cell);
            }
            else
            {
                base.InitializeHeaderCell(cell);
            }
        }
    }

    public class GridButtonColumn : GridColumn
    {
        public string CommandName { get; set; } = "";
        public string CommandArgument { get; set; } = "";
        public string Text { get; set; } = "";
        public string DataTextField { get; set; } = "";
        public string DataTextFormatString { get; set; }
        public string ImageUrl { get; set; } = "";
        public string ConfirmText { get; set; }
        public GridButtonColumnType ButtonType { get; set; }
        internal override bool IsStructure => true;
        protected override string DefaultUniqueName => CommandName;

        internal Control CreateButton(string id, string text, string command)
        {
            string confirm = string.IsNullOrEmpty(ConfirmText) ? "" : "return confirm('" + ConfirmText.Replace("\\", "\\\\").Replace("'", "\\'") + "');";
            switch (ButtonType)
            {
                case GridButtonColumnType.ImageButton:
                    return new ImageButton { ID = id, ImageUrl = ImageUrl, AlternateText = text, ToolTip = text, CommandName = command, CommandArgument = CommandArgument, OnClientClick = confirm };
                case GridButtonColumnType.PushButton:
                    return new Button { ID = id, Text = text, CommandName = command, CommandArgument = CommandArgument, OnClientClick = confirm };
                default:
                    return new LinkButton { ID = id, Text = text, CommandName = command, CommandArgument = CommandArgument, OnClientClick = confirm };
            }
        }

        internal override void InitializeCell(TableCell cell, GridItem item) => cell.Controls.Add(CreateButton(CellId, Text, CommandName));

        internal override void BindCell(TableCell cell, GridItem item)
        {
            if (!string.IsNullOrEmpty(DataTextField) && cell.Controls[0] is IButtonControl button)
            {
                button.Text = string.Format(DataTextFormatString ?? "{0}", ItemState.Eval(item.DataItem, DataTextField));
            }
        }
    }

    public class GridEditCommandColumn : GridButtonColumn
    {
        public GridEditCommandColumn()
        {
            CommandName = "Edit";
        }

        public string EditText { get => Text; set => Text = value; }
        public string EditImageUrl { get => ImageUrl; set => ImageUrl = value; }
        public string UpdateText { get; set; }
        public string InsertText { get; set; }
        public string CancelText { get; set; }
        protected override string DefaultUniqueName => "EditCommandColumn";

        internal override void InitializeCell(TableCell cell, GridItem item) => cell.Controls.Add(CreateButton(CellId, Text.Length > 0 ? Text : "Edit", "Edit"));
    }

    public class GridCheckBoxColumn : GridColumn
    {
        internal override void InitializeCell(TableCell cell, GridItem item) => cell.Controls.Add(new CheckBox { ID = CellId, Enabled = false });

        internal override void BindCell(TableCell cell, GridItem item) => ((CheckBox)cell.Controls[0]).Checked = ToBool(ItemState.Eval(item.DataItem, DataField));
    }

    public class GridClientSelectColumn : GridColumn
    {
        internal override bool IsStructure => true;
        protected override string DefaultUniqueName => "ClientSelectColumn";

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            var box = new CheckBox { ID = CellId };
            box.InputAttributes["class"] = "rgSel";
            cell.Controls.Add(box);
            item.SelectBox = box;
        }

        internal override void InitializeHeaderCell(TableCell cell) => cell.Controls.Add(new LiteralControl("<input type=\"checkbox\" onclick=\"rgAll(this)\" />"));
    }

    public class GridHyperLinkColumn : GridColumn
    {
        public string Text { get; set; } = "";
        public string NavigateUrl { get; set; } = "";
        public string Target { get; set; } = "";
        public string DataTextField { get; set; } = "";
        public string DataTextFormatString { get; set; }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataNavigateUrlFields { get; set; } = new string[0];
        public string DataNavigateUrlFormatString { get; set; }

        internal override void InitializeCell(TableCell cell, GridItem item) => cell.Controls.Add(new HyperLink { ID = CellId, Text = Text, NavigateUrl = NavigateUrl, Target = Target });

        internal override void BindCell(TableCell cell, GridItem item)
        {
            var link = (HyperLink)cell.Controls[0];
            if (!string.IsNullOrEmpty(DataTextField))
            {
                link.Text = string.Format(DataTextFormatString ?? "{0}", ItemState.Eval(item.DataItem, DataTextField));
            }
            if (DataNavigateUrlFields.Length > 0)
            {
                link.NavigateUrl = string.Format(DataNavigateUrlFormatString ?? "{0}", DataNavigateUrlFields.Select(f => ItemState.Eval(item.DataItem, f)).ToArray());
            }
        }
    }

    public class GridImageColumn : GridColumn
    {
        public string ImageUrl { get; set; } = "";
        public string AlternateText { get; set; } = "";
        public Unit ImageWidth { get; set; }
        public Unit ImageHeight { get; set; }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataImageUrlFields { get; set; } = new string[0];
        public string DataImageUrlFormatString { get; set; }

        internal override void InitializeCell(TableCell cell, GridItem item) => cell.Controls.Add(new Image { ID = CellId, ImageUrl = ImageUrl, AlternateText = AlternateText, Width = ImageWidth, Height = ImageHeight });

        internal override void BindCell(TableCell cell, GridItem item)
        {
            if (DataImageUrlFields.Length > 0)
            {
                ((Image)cell.Controls[0]).ImageUrl = string.Format(DataImageUrlFormatString ?? "{0}", DataImageUrlFields.Select(f => ItemState.Eval(item.DataItem, f)).ToArray());
            }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn FindByUniqueName(string uniqueName) => this.FirstOrDefault(c => c.UniqueName == uniqueName);
        public GridColumn FindByUniqueNameSafe(string uniqueName) => FindByUniqueName(uniqueName);
        public GridColumn FindByDataField(string dataField) => this.FirstOrDefault(c => c.DataField == dataField);
    }
}

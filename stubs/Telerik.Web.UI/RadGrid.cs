// Stand-in for Telerik.Web.UI RadGrid (the real library can't be had here): a table of items rebuilt from ViewState on postback, raising the grid's events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI.GridExcelBuilder;

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : BaseDataBoundControl, INamingContainer
    {
        public const string ExportToExcelCommandName = "ExportToExcel";
        public const string ExportToWordCommandName = "ExportToWord";
        public const string ExportToCsvCommandName = "ExportToCsv";
        public const string ExportToPdfCommandName = "ExportToPdf";
        readonly GridTableView master;
        bool bound;
        internal string ExportFormat;

        public RadGrid()
        {
            master = new GridTableView(this) { ID = "ctl00" };
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView => master;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridExportSettings ExportSettings { get; } = new GridExportSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridClientSettings ClientSettings { get; } = new GridClientSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle => master.HeaderStyle;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle ItemStyle => master.ItemStyle;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle AlternatingItemStyle => master.AlternatingItemStyle;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag PagerStyle => master.PagerStyle;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag GroupingSettings { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag FilterMenu { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag HeaderContextMenu { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag SortingSettings { get; } = new SettingsBag();

        public GridColumnCollection Columns => master.Columns;
        public GridDataItemCollection Items => master.Items;
        public GridItemCollection SelectedItems => master.SelectedItems;
        public GridTableCellCollection SelectedCells => master.SelectedCells;
        public bool AllowPaging { get => master.AllowPaging; set => master.AllowPaging = value; }
        public bool AllowSorting { get => master.AllowSorting; set => master.AllowSorting = value; }
        public bool AllowCustomPaging { get => master.AllowCustomPaging; set => master.AllowCustomPaging = value; }
        public bool AutoGenerateColumns { get => master.AutoGenerateColumns; set => master.AutoGenerateColumns = value; }
        public int PageSize { get => master.PageSize; set => master.PageSize = value; }
        public int CurrentPageIndex { get => master.CurrentPageIndex; set => master.CurrentPageIndex = value; }
        public int VirtualItemCount { get => master.VirtualItemCount; set => master.VirtualItemCount = value; }
        public bool AllowMultiRowSelection { get; set; }
        public bool AllowFilteringByColumn { get; set; }

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated;
        public event GridItemEventHandler ItemDataBound;
        public event GridCommandEventHandler ItemCommand;
        public event GridCommandEventHandler EditCommand;
        public event GridCommandEventHandler UpdateCommand;
        public event GridCommandEventHandler InsertCommand;
        public event GridCommandEventHandler DeleteCommand;
        public event GridCommandEventHandler CancelCommand;
        public event GridSortCommandEventHandler SortCommand;
        public event GridPageChangedEventHandler PageIndexChanged;
        public event OnExcelExportCellFormattingEventHandler ExcelExportCellFormatting;
#pragma warning disable 67
        public event GridExcelMLExportRowCreatedEventHandler ExcelMLExportRowCreated;
        public event GridExcelMLExportStylesCreatedEventHandler ExcelMLExportStylesCreated;
#pragma warning restore 67

        protected override HtmlTextWriterTag TagKey => HtmlTextWriterTag.Div;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Controls.Add(master);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!bound && !master.HasState)
            {
                Rebind();
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (!bound && !master.HasState)
            {
                Rebind();
            }
            if (ExportFormat != null)
            {
                GridExporter.Export(this, ExportFormat);
            }
            ClientShim.Register(Page);
            base.OnPreRender(e);
        }

        public void Rebind()
        {
            bound = true;
            NeedDataSource?.Invoke(this, new GridNeedDataSourceEventArgs());
            PerformSelect();
        }

        public override void DataBind()
        {
            bound = true;
            PerformSelect();
        }

        protected override void PerformSelect()
        {
            OnDataBinding(EventArgs.Empty);
            master.Bind(DataSource);
            OnDataBound(EventArgs.Empty);
        }

        protected override void ValidateDataSource(object dataSource) { }

        protected override void EnsureDataBound() { }

        internal void OnItemCreated(GridItem item) => ItemCreated?.Invoke(this, new GridItemEventArgs(item));

        internal void OnItemDataBound(GridItem item) => ItemDataBound?.Invoke(this, new GridItemEventArgs(item));

        internal void OnCellFormatting(ExcelExportCellFormattingEventArgs e) => ExcelExportCellFormatting?.Invoke(this, e);

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            if (args is GridCommandEventArgs e)
            {
                HandleCommand(e);
                return true;
            }
            return false;
        }

        void HandleCommand(GridCommandEventArgs e)
        {
            ItemCommand?.Invoke(this, e);
            if (e.Canceled)
            {
                return;
            }
            var view = e.Item?.OwnerTableView ?? master;
            switch (e.CommandName)
            {
                case "Edit":
                    EditCommand?.Invoke(this, e);
                    if (!e.Canceled)
                    {
                        view.IsItemInserted = false;
                        view.EditIndex = e.Item.ItemIndex;
                        Rebind();
                    }
                    break;
                case "Update":
                case "PerformInsert":
                case "Cancel":
                    (e.CommandName == "Update" ? UpdateCommand : e.CommandName == "Cancel" ? CancelCommand : InsertCommand)?.Invoke(this, e);
                    if (!e.Canceled)
                    {
                        if (e.Item is GridEditFormInsertItem || e.CommandName == "PerformInsert")
                        {
                            view.IsItemInserted = false;
                        }
                        else
                        {
                            view.EditIndex = -1;
                        }
                        Rebind();
                    }
                    break;
                case "Delete":
                    DeleteCommand?.Invoke(this, e);
                    if (!e.Canceled)
                    {
                        Rebind();
                    }
                    break;
                case "InitInsert":
                    view.EditIndex = -1;
                    view.IsItemInserted = true;
                    Rebind();
                    break;
                case "RebindGrid":
                    Rebind();
                    break;
                case "Select":
                case "Deselect":
                    e.Item.Selected = e.CommandName == "Select";
                    break;
                case "Sort":
                    var s = (GridSortCommandEventArgs)e;
                    SortCommand?.Invoke(this, s);
                    if (!s.Canceled)
                    {
                        view.SortExpressions.Clear();
                        if (s.NewSortOrder != GridSortOrder.None)
                        {
                            view.SortExpressions.Add(new GridSortExpression { FieldName = s.SortExpression, SortOrder = s.NewSortOrder });
                        }
                        Rebind();
                    }
                    break;
                case "Page":
                    var p = (GridPageChangedEventArgs)e;
                    PageIndexChanged?.Invoke(this, p);
                    if (!p.Canceled)
                    {
                        view.CurrentPageIndex = p.NewPageIndex;
                        Rebind();
                    }
                    break;
                case ExportToExcelCommandName:
                    ExportFormat = "xls";
                    break;
                case ExportToWordCommandName:
                    ExportFormat = "doc";
                    break;
                case ExportToCsvCommandName:
                    ExportFormat = "csv";
                    break;
                case ExportToPdfCommandName:
                    ExportFormat = "pdf";
                    break;
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            if (master.CellSelection != null)
            {
                writer.Write("<input type=\"hidden\" name=\"{0}$cells\" id=\"{1}_cells\" value=\"\" />", UniqueID, ClientID);
            }
        }
    }

    public class GridTableView : WebControl, INamingContainer
    {
        internal readonly RadGrid Grid;
        readonly List<GridColumn> autoColumns = new List<GridColumn>();
        readonly List<GridItem> items = new List<GridItem>();
        readonly GridDataItemCollection dataItems = new GridDataItemCollection();
        ArrayList keys = new ArrayList();

        public GridTableView() : this(null) { }

        internal GridTableView(RadGrid grid) : base(HtmlTextWriterTag.Table)
        {
            Grid = grid;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridEditFormSettings EditFormSettings { get; } = new GridEditFormSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridCommandItemSettings CommandItemSettings { get; } = new GridCommandItemSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridSortExpressionCollection SortExpressions { get; } = new GridSortExpressionCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridGroupByExpressionCollection GroupByExpressions { get; } = new GridGroupByExpressionCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag PagerStyle { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag RowIndicatorColumn { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag ExpandCollapseColumn { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle { get; } = new TableItemStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle ItemStyle { get; } = new TableItemStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle AlternatingItemStyle { get; } = new TableItemStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle FooterStyle { get; } = new TableItemStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle SelectedItemStyle { get; } = new TableItemStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle EditItemStyle { get; } = new TableItemStyle();
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate CommandItemTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate NoRecordsTemplate { get; set; }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; } = new string[0];
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] ClientDataKeyNames { get; set; } = new string[0];
        public string FilterExpression { get => Get("fe", ""); set => ViewState["fe"] = value; }
        public string NoMasterRecordsText { get; set; } = "No records to display.";
        public GridEditMode EditMode { get; set; }

        T Get<T>(string key, T value) => ViewState[key] is T v ? v : value;
        public GridCommandItemDisplay CommandItemDisplay { get => Get("cid", GridCommandItemDisplay.None); set => ViewState["cid"] = value; }
        public int PageSize { get => Get("ps", 10); set => ViewState["ps"] = value; }
        public int CurrentPageIndex { get => Get("pi", 0); set => ViewState["pi"] = value; }
        public bool AllowPaging { get => Get("ap", false); set => ViewState["ap"] = value; }
        public bool AllowSorting { get => Get("as", false); set => ViewState["as"] = value; }
        public bool AllowCustomPaging { get => Get("acp", false); set => ViewState["acp"] = value; }
        public bool AutoGenerateColumns { get => Get("agc", true); set => ViewState["agc"] = value; }
        public int VirtualItemCount { get => Get("vic", 0); set => ViewState["vic"] = value; }
        public bool IsItemInserted { get => Get("ins", false); set => ViewState["ins"] = value; }
        internal int EditIndex { get => Get("edit", -1); set => ViewState["edit"] = value; }
        internal int DataSourceCount { get => Get("total", 0); set => ViewState["total"] = value; }
        internal bool HasState => ViewState["n"] != null;

        public int PageCount => AllowPaging ? Math.Max(1, (DataSourceCount + PageSize - 1) / Math.Max(1, PageSize)) : 1;
        public GridColumn[] RenderColumns => Columns.Concat(autoColumns).ToArray();
        public GridDataKeyArray DataKeyValues => new GridDataKeyArray(keys, DataKeyNames);
        public GridDataItemCollection Items => dataItems;
        internal GridItemCollection SelectedItems => new GridItemCollection(dataItems.Where(i => i.Selected));
        internal int VisibleColumnCount => Math.Max(1, RenderColumns.Count(c => c.Visible));
        internal string CellSelection => Grid?.ClientSettings.Selecting["CellSelectionMode"] is string m && m != "None" ? m : null;

        public GridItem[] GetItems(params GridItemType[] types) => items.Where(i => types.Contains(i.ItemType)).ToArray();
        public GridColumn GetColumn(string uniqueName) => RenderColumns.FirstOrDefault(c => c.UniqueName == uniqueName);
        public GridColumn GetColumnSafe(string uniqueName) => GetColumn(uniqueName);
        public void Rebind() => Grid.Rebind();
        internal string FilterText(string field) => (ViewState["flt"] as Hashtable)?[field] as string ?? "";
        public void ExportToExcel() => Grid.ExportFormat = "xls";
        public void ExportToWord() => Grid.ExportFormat = "doc";
        public void ExportToCSV() => Grid.ExportFormat = "csv";
        public void ExportToPdf() => Grid.ExportFormat = "pdf";

        internal GridTableCellCollection SelectedCells
        {
            get
            {
                var cells = new GridTableCellCollection();
                string posted = Page?.Request.Form[Grid.UniqueID + "$cells"];
                foreach (string key in (posted ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = key.Split(new[] { ':' }, 2);
                    var item = dataItems.FirstOrDefault(i => i.ItemIndex.ToString() == parts[0]);
                    if (item?.FindCell(parts[1]) is GridTableCell cell)
                    {
                        cells.Add(cell);
                    }
                }
                return cells;
            }
        }

        internal GridSortOrder NextSortOrder(string field)
        {
            var current = SortExpressions.FirstOrDefault(s => s.FieldName == field)?.SortOrder ?? GridSortOrder.None;
            return current == GridSortOrder.None ? GridSortOrder.Ascending : current == GridSortOrder.Ascending ? GridSortOrder.Descending : GridSortOrder.None;
        }

        internal int NewPageIndex(string argument)
        {
            int last = PageCount - 1, current = CurrentPageIndex;
            switch (argument)
            {
                case "First": return 0;
                case "Prev": return Math.Max(0, current - 1);
                case "Next": return Math.Min(last, current + 1);
                case "Last": return last;
                default: return Math.Min(last, Math.Max(0, int.Parse(argument) - 1));
            }
        }

        // A filter row's text box changed: Telerik's "contains" expression over every column with text, then a rebind.
        internal void Filter(GridColumn column, string text)
        {
            var filters = ViewState["flt"] as Hashtable ?? new Hashtable();
            filters[column.DataField] = text;
            ViewState["flt"] = filters;
            FilterExpression = string.Join(" AND ", RenderColumns.Select(c => c.DataField).Distinct().Where(f => FilterText(f).Length > 0)
                .Select(f => "([" + f + "] LIKE '%" + FilterText(f).Replace("'", "''") + "%')"));
            CurrentPageIndex = 0;
            Grid.Rebind();
        }

        internal void ChangePageSize(string value)
        {
            if (int.TryParse(value, out int size) && size > 0 && size != PageSize)
            {
                PageSize = size;
                CurrentPageIndex = 0;
                Grid.Rebind();
            }
        }

        internal void Bind(object source)
        {
            IEnumerable list = ItemState.Resolve(source);
            if (list is DataView dv && SortExpressions.Count > 0)
            {
                list = new DataView(dv.Table, dv.RowFilter, SortExpressions.GetSortString(), dv.RowStateFilter);
            }
            var rows = list == null ? new List<object>() : list.Cast<object>().ToList();
            DataSourceCount = AllowCustomPaging ? VirtualItemCount : rows.Count;
            if (AllowPaging)
            {
                CurrentPageIndex = Math.Max(0, Math.Min(CurrentPageIndex, PageCount - 1));
                if (!AllowCustomPaging)
                {
                    rows = rows.Skip(CurrentPageIndex * PageSize).Take(PageSize).ToList();
                }
            }
            IEnumerable<string> fields = null;
            if (AutoGenerateColumns)
            {
                if (rows.Count > 0 && rows[0] is DataRow row)
                {
                    fields = row.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
                }
                else
                {
                    var props = list is ITypedList typed ? typed.GetItemProperties(null) : rows.Count > 0 ? TypeDescriptor.GetProperties(rows[0]) : null;
                    fields = props?.Cast<PropertyDescriptor>().Select(p => p.Name);
                }
                fields = fields?.Where(f => !Columns.Any(c => c.DataField == f || c.UniqueName == f)).ToList();
            }
            ViewState["auto"] = fields == null ? null : string.Join("\n", fields);
            keys = new ArrayList();
            foreach (object r in rows)
            {
                keys.Add(DataKeyNames.Select(k => ItemState.Eval(r, k)).ToArray());
            }
            ViewState["n"] = rows.Count;
            Build(rows);
        }

        void Build(List<object> rows)
        {
            Controls.Clear();
            items.Clear();
            dataItems.Clear();
            autoColumns.Clear();
            if (ViewState["auto"] is string auto && auto.Length > 0)
            {
                autoColumns.AddRange(auto.Split('\n').Select(f => new GridBoundColumn { DataField = f, HeaderText = f }));
            }
            var columns = RenderColumns;
            for (int c = 0; c < columns.Length; c++)
            {
                columns[c].Owner = this;
                columns[c].Index = c;
            }
            bool bind = rows != null;
            int count = bind ? rows.Count : (int)ViewState["n"];
            var display = CommandItemDisplay;
            if (display == GridCommandItemDisplay.Top || display == GridCommandItemDisplay.TopAndBottom)
            {
                Add(new GridCommandItem(this), "cmd", bind, null);
            }
            Add(new GridHeaderItem(this), "hdr", bind, null);
            if (Grid.AllowFilteringByColumn)
            {
                Add(new GridFilteringItem(this), "flt", bind, null);
            }
            if (IsItemInserted)
            {
                Add(new GridEditFormInsertItem(this), "ins", bind, null);
            }
            for (int i = 0; i < count; i++)
            {
                var item = new GridDataItem(this, i);
                Add(item, "i" + i, bind, bind ? rows[i] : null);
                if (EditIndex == i)
                {
                    Add(new GridEditFormItem(this, i) { ParentItem = item }, "e" + i, bind, bind ? rows[i] : null);
                }
            }
            if (count == 0)
            {
                Add(new GridNoRecordsItem(this), "nr", bind, null);
            }
            if (display == GridCommandItemDisplay.Bottom || display == GridCommandItemDisplay.TopAndBottom)
            {
                Add(new GridCommandItem(this), "cmdb", bind, null);
            }
            if (AllowPaging)
            {
                Add(new GridPagerItem(this), "pgr", bind, null);
            }
        }

        void Add(GridItem item, string id, bool bind, object row)
        {
            item.ID = id;
            item.Initialize();
            Controls.Add(item);
            items.Add(item);
            if (item is GridDataItem dataItem)
            {
                dataItems.Add(dataItem);
            }
            Grid.OnItemCreated(item);
            if (bind)
            {
                item.DataItem = row;
                item.BindCells();
                item.DataBind();
                Grid.OnItemDataBound(item);
            }
        }

        protected override object SaveViewState()
        {
            var columns = new ArrayList();
            foreach (var c in Columns)
            {
                columns.Add(new object[] { c.Visible, c.Display, c.HeaderText });
            }
            return new object[] { base.SaveViewState(), columns, SortExpressions.GetSortString(), keys };
        }

        protected override void LoadViewState(object savedState)
        {
            var state = (object[])savedState;
            base.LoadViewState(state[0]);
            var columns = (ArrayList)state[1];
            for (int i = 0; i < columns.Count && i < Columns.Count; i++)
            {
                var c = (object[])columns[i];
                Columns[i].Visible = (bool)c[0];
                Columns[i].Display = (bool)c[1];
                Columns[i].HeaderText = (string)c[2];
            }
            SortExpressions.Parse((string)state[2]);
            keys = (ArrayList)state[3];
            if (HasState)
            {
                Build(null);
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (CssClass.Length == 0)
            {
                CssClass = "rgMasterTable";
            }
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "3");
        }
    }

    public class GridEditFormSettings : SettingsBag
    {
        public GridEditFormType EditFormType { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridEditFormItem))]
        public ITemplate FormTemplate { get; set; }
        public string InsertCaption { get; set; }
        public string CaptionFormatString { get; set; }
        public string CaptionDataField { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag EditColumn { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag PopUpSettings { get; } = new SettingsBag();
    }

    public class GridCommandItemSettings : SettingsBag
    {
        public string AddNewRecordText { get; set; } = "Add new record";
        public string RefreshText { get; set; } = "Refresh";
        public bool ShowAddNewRecordButton { get; set; } = true;
        public bool ShowRefreshButton { get; set; } = true;
        public bool ShowExportToExcelButton { get; set; }
        public bool ShowExportToWordButton { get; set; }
        public bool ShowExportToCsvButton { get; set; }
        public bool ShowExportToPdfButton { get; set; }
    }

    public class GridClientSettings : SettingsBag
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Selecting { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Scrolling { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag ClientEvents { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Resizing { get; } = new SettingsBag();
    }

    public class GridExportSettings : SettingsBag
    {
        public bool IgnorePaging { get; set; }
        public bool ExportOnlyData { get; set; }
        public bool OpenInNewWindow { get; set; }
        public bool HideStructureColumns { get; set; }
        public string FileName { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Excel { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Csv { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Pdf { get; } = new SettingsBag();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SettingsBag Word { get; } = new SettingsBag();
    }

    public class GridSortExpression
    {
        public string FieldName { get; set; }
        public GridSortOrder SortOrder { get; set; }
    }

    public class GridSortExpressionCollection : List<GridSortExpression>
    {
        public string GetSortString() => string.Join(", ", this.Where(s => s.SortOrder != GridSortOrder.None).Select(s => s.FieldName + (s.SortOrder == GridSortOrder.Descending ? " DESC" : " ASC")));

        internal void Parse(string sort)
        {
            Clear();
            foreach (string part in sort.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
            {
                int space = part.LastIndexOf(' ');
                Add(new GridSortExpression { FieldName = part.Substring(0, space), SortOrder = part.EndsWith(" DESC") ? GridSortOrder.Descending : GridSortOrder.Ascending });
            }
        }
    }

    public class GridGroupByExpressionCollection : CollectionBase { }
}

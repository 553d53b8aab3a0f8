// Stand-in for Telerik.Web.UI menus, tool bar, tree view and tabs (the real library can't be had here): nested lists of links; items kept in ViewState.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void RadMenuEventHandler(object sender, RadMenuEventArgs e);

    public class RadMenuEventArgs : EventArgs
    {
        public RadMenuEventArgs(RadMenuItem item)
        {
            Item = item;
        }
        public RadMenuItem Item { get; }
    }

    [ParseChildren(true), PersistChildren(false)]
    public abstract class RadItemsControl : WebControl, IPostBackEventHandler
    {
        protected RadItemsControl() : base(HtmlTextWriterTag.Div) { }

        internal abstract IList ItemList { get; }
        internal virtual bool PostsBack => false;

        internal ControlItem ItemAt(string path)
        {
            IList list = ItemList;
            ControlItem item = null;
            foreach (string index in path.Split(':'))
            {
                item = (ControlItem)list[int.Parse(index)];
                list = item.Children;
            }
            return item;
        }

        public void RaisePostBackEvent(string eventArgument) => OnItemClick(ItemAt(eventArgument));

        internal virtual void OnItemClick(ControlItem item) { }

        protected override object SaveViewState() => new Pair(base.SaveViewState(), ItemState.Save(ItemList));

        protected override void LoadViewState(object savedState)
        {
            var pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            ItemState.Load(ItemList, pair.Second);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (PostsBack)
            {
                Page?.ClientScript.GetPostBackEventReference(this, "");
            }
        }

        protected override void RenderContents(HtmlTextWriter writer) => RenderList(writer, ItemList, "");

        void RenderList(HtmlTextWriter writer, IList items, string prefix)
        {
            writer.Write("<ul>");
            for (int i = 0; i < items.Count; i++)
            {
                var item = (ControlItem)items[i];
                if (!item.Visible)
                {
                    continue;
                }
                writer.Write("<li>");
                RenderItem(writer, item, prefix + i);
                if (item.Children?.Count > 0)
                {
                    RenderList(writer, item.Children, prefix + i + ":");
                }
                writer.Write("</li>");
            }
            writer.Write("</ul>");
        }

        internal virtual void RenderItem(HtmlTextWriter writer, ControlItem item, string path)
        {
            string text = HttpUtility.HtmlEncode(item.Text);
            if (!item.Enabled)
            {
                writer.Write("<span class=\"disabled\">{0}</span>", text);
            }
            else if (item.NavigateUrl.Length > 0)
            {
                writer.Write("<a href=\"{0}\"{1}>{2}</a>", HttpUtility.HtmlAttributeEncode(ResolveUrl(item.NavigateUrl)), item.Target.Length > 0 ? " target=\"" + item.Target + "\"" : "", text);
            }
            else if (PostsBack)
            {
                writer.Write("<a href=\"javascript:__doPostBack('{0}','{1}')\">{2}</a>", UniqueID, path, text);
            }
            else
            {
                writer.Write("<span>{0}</span>", text);
            }
        }
    }

    public class RadMenuItem : ControlItem
    {
        public RadMenuItem() { }

        public RadMenuItem(string text)
        {
            Text = text;
        }

        public RadMenuItem(string text, string navigateUrl) : this(text)
        {
            NavigateUrl = navigateUrl;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadMenuItemCollection Items { get; } = new RadMenuItemCollection();
        public bool IsSeparator { get; set; }
        internal override IList Children => Items;
    }

    public class RadMenuItemCollection : List<RadMenuItem>
    {
        public RadMenuItem FindItemByValue(string value) => ItemState.Find<RadMenuItem>(this, i => i.Value == value);
        public RadMenuItem FindItemByText(string text) => ItemState.Find<RadMenuItem>(this, i => i.Text == text);
    }

    public class RadMenu : RadItemsControl
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadMenuItemCollection Items { get; } = new RadMenuItemCollection();
        public event RadMenuEventHandler ItemClick;
        internal override IList ItemList => Items;
        internal override bool PostsBack => ItemClick != null;
        public RadMenuItem FindItemByValue(string value) => Items.FindItemByValue(value);
        public RadMenuItem FindItemByText(string text) => Items.FindItemByText(text);
        internal override void OnItemClick(ControlItem item) => ItemClick?.Invoke(this, new RadMenuEventArgs((RadMenuItem)item));
    }

    public class ContextMenuControlTarget : SettingsBag
    {
        public string ControlID { get; set; }
    }

    public class RadContextMenu : RadMenu
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<ContextMenuControlTarget> Targets { get; } = new List<ContextMenuControlTarget>();
    }

    public abstract class RadToolBarItem : ControlItem { }

    public class RadToolBarButton : RadToolBarItem
    {
        public string CommandName { get; set; } = "";
        public string CommandArgument { get; set; } = "";
        public bool IsSeparator { get; set; }
    }

    public class RadToolBarButtonCollection : List<RadToolBarButton>
    {
        public RadToolBarButton FindButtonByValue(string value) => this.FirstOrDefault(b => b.Value == value);
        public RadToolBarButton FindButtonByText(string text) => this.FirstOrDefault(b => b.Text == text);
    }

    public class RadToolBarSplitButton : RadToolBarItem
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadToolBarButtonCollection Buttons { get; } = new RadToolBarButtonCollection();
        internal override IList Children => Buttons;
    }

    public class RadToolBarDropDown : RadToolBarSplitButton { }

    public class RadToolBarItemCollection : List<RadToolBarItem>
    {
        public RadToolBarItem FindItemByValue(string value) => ItemState.Find<RadToolBarItem>(this, i => i.Value == value);
        public RadToolBarItem FindItemByText(string text) => ItemState.Find<RadToolBarItem>(this, i => i.Text == text);
    }

    public class RadToolBar : RadItemsControl
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadToolBarItemCollection Items { get; } = new RadToolBarItemCollection();
        internal override IList ItemList => Items;
        public RadToolBarItem FindItemByValue(string value) => Items.FindItemByValue(value);
    }

    public class RadTreeNode : ControlItem
    {
        public RadTreeNode() { }

        public RadTreeNode(string text) : this(text, text) { }

        public RadTreeNode(string text, string value)
        {
            Text = text;
            Value = value;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadTreeNodeCollection Nodes { get; } = new RadTreeNodeCollection();
        public bool Checked { get; set; }
        public bool Expanded { get; set; }
        internal override IList Children => Nodes;
        internal override bool Flag { get => Checked; set => Checked = value; }
    }

    public class RadTreeNodeCollection : List<RadTreeNode> { }

    public class RadTreeView : RadItemsControl, IPostBackDataHandler
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadTreeNodeCollection Nodes { get; } = new RadTreeNodeCollection();
        public bool CheckBoxes { get; set; }
        internal override IList ItemList => Nodes;
        public RadTreeNode FindNodeByValue(string value) => ItemState.Find<RadTreeNode>(Nodes, n => n.Value == value);
        public RadTreeNode FindNodeByText(string text) => ItemState.Find<RadTreeNode>(Nodes, n => n.Text == text);
        public IList<RadTreeNode> GetAllNodes() => All(Nodes, "").Select(p => p.Key).ToList();
        public IList<RadTreeNode> CheckedNodes => GetAllNodes().Where(n => n.Checked).ToList();

        static IEnumerable<KeyValuePair<RadTreeNode, string>> All(RadTreeNodeCollection nodes, string prefix)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                yield return new KeyValuePair<RadTreeNode, string>(nodes[i], prefix + i);
                foreach (var child in All(nodes[i].Nodes, prefix + i + ":"))
                {
                    yield return child;
                }
            }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (CheckBoxes)
            {
                foreach (var node in All(Nodes, ""))
                {
                    node.Key.Checked = postCollection[UniqueID + "$" + node.Value] != null;
                }
            }
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (CheckBoxes)
            {
                Page?.RegisterRequiresPostBack(this);
            }
        }

        internal override void RenderItem(HtmlTextWriter writer, ControlItem item, string path)
        {
            if (CheckBoxes)
            {
                writer.Write("<input type=\"checkbox\" name=\"{0}${1}\" value=\"{2}\"{3} /> ", UniqueID, path, HttpUtility.HtmlAttributeEncode(item.Value), ((RadTreeNode)item).Checked ? " checked=\"checked\"" : "");
            }
            base.RenderItem(writer, item, path);
        }
    }

    public class RadTab : ControlItem
    {
        public string PageViewID { get; set; } = "";
        public bool Selected { get; set; }
        internal override bool Flag { get => Selected; set => Selected = value; }
    }

    public class RadTabCollection : List<RadTab> { }

    public class RadTabStrip : RadItemsControl
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadTabCollection Tabs { get; } = new RadTabCollection();
        public string MultiPageID { get; set; } = "";
        public int SelectedIndex { get; set; }
        internal override IList ItemList => Tabs;

        internal override void RenderItem(HtmlTextWriter writer, ControlItem item, string path)
        {
            var tab = (RadTab)item;
            var view = tab.PageViewID.Length > 0 ? NamingContainer.FindControl(tab.PageViewID)
                : (NamingContainer.FindControl(MultiPageID) as RadMultiPage)?.PageViews.ElementAtOrDefault(Tabs.IndexOf(tab));
            writer.Write("<a href=\"#{0}\">{1}</a>", view?.ClientID, HttpUtility.HtmlEncode(tab.Text));
        }
    }

    [ParseChildren(false), PersistChildren(true)]
    public class RadMultiPage : WebControl
    {
        public RadMultiPage() : base(HtmlTextWriterTag.Div) { }

        public int SelectedIndex { get; set; }
        public IEnumerable<RadPageView> PageViews => Controls.OfType<RadPageView>();
    }

    public class RadPageView : Panel { }
}

// Stand-in for Telerik.Web.UI (the real library can't be had here): item base class, settings bags and the client-script shim shared by the controls.
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true)]
    public abstract class ControlItem : IAttributeAccessor
    {
        AttributeCollection attributes;
        public string Text { get; set; } = "";
        public string Value { get; set; } = "";
        public string NavigateUrl { get; set; } = "";
        public string Target { get; set; } = "";
        public string ImageUrl { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public AttributeCollection Attributes => attributes ??= new AttributeCollection(new StateBag(true));
        string IAttributeAccessor.GetAttribute(string key) => Attributes[key];
        void IAttributeAccessor.SetAttribute(string key, string value) => Attributes[key] = value;
        internal virtual IList Children => null;
        internal virtual bool Flag { get => false; set { } }

        internal object Save() => new object[] { GetType().FullName, Text, Value, NavigateUrl, Target, ImageUrl, Enabled, Visible, Flag, Children == null ? null : ItemState.Save(Children) };

        internal static ControlItem Load(object state)
        {
            var s = (object[])state;
            var item = (ControlItem)Activator.CreateInstance(typeof(ControlItem).Assembly.GetType((string)s[0]));
            item.Text = (string)s[1];
            item.Value = (string)s[2];
            item.NavigateUrl = (string)s[3];
            item.Target = (string)s[4];
            item.ImageUrl = (string)s[5];
            item.Enabled = (bool)s[6];
            item.Visible = (bool)s[7];
            item.Flag = (bool)s[8];
            if (item.Children != null)
            {
                ItemState.Load(item.Children, s[9]);
            }
            return item;
        }
    }

    internal static class ItemState
    {
        public static object Save(IList items)
        {
            var list = new ArrayList();
            foreach (ControlItem item in items)
            {
                list.Add(item.Save());
            }
            return list;
        }

        public static void Load(IList items, object state)
        {
            if (state == null)
            {
                return;
            }
            items.Clear();
            foreach (object s in (ArrayList)state)
            {
                items.Add(ControlItem.Load(s));
            }
        }

        // Breadth-first search through an item tree (this level first, then the children).
        public static T Find<T>(IList items, Func<T, bool> match) where T : ControlItem
        {
            var queue = new Queue(items);
            while (queue.Count > 0)
            {
                var item = (ControlItem)queue.Dequeue();
                if (item is T t && match(t))
                {
                    return t;
                }
                if (item.Children != null)
                {
                    foreach (object child in item.Children)
                    {
                        queue.Enqueue(child);
                    }
                }
            }
            return null;
        }

        public static object Eval(object row, string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                return row;
            }
            return row is DataRow dr ? dr[field] : DataBinder.Eval(row, field);
        }

        public static IEnumerable Resolve(object source) => source is System.ComponentModel.IListSource ls ? ls.GetList() : source as IEnumerable;
    }

    // Holder for markup settings the stand-in does not act on (any attribute is accepted and kept).
    [ParseChildren(true)]
    public class SettingsBag : IAttributeAccessor
    {
        readonly Hashtable values = new Hashtable(StringComparer.OrdinalIgnoreCase);
        public string this[string key] { get => (string)values[key]; set => values[key] = value; }
        string IAttributeAccessor.GetAttribute(string key) => this[key];
        void IAttributeAccessor.SetAttribute(string key, string value) => this[key] = value;
    }

    // Controls that render nothing but must parse from markup.
    public class RadHolder : WebControl
    {
        protected override void Render(HtmlTextWriter writer) { }
    }

    internal static class ClientShim
    {
        const string Script = @"window.__rad=window.__rad||{};
function $find(id){return __rad[id]||{show:function(){var e=document.getElementById(id);if(e)e.style.display='block';},close:function(){var e=document.getElementById(id);if(e)e.style.display='none';},set_title:function(){},setUrl:function(u){window.open(u,id);},ajaxRequest:function(){}};}
function radopen(u,n){return window.open(u,n||'_blank','width=800,height=600,resizable=yes,scrollbars=yes');}
function radalert(t){alert(String(t).replace(/<[^>]*>/g,''));}
function radconfirm(t,cb){if(cb)cb(confirm(t));}
function GetRadWindow(){return {BrowserWindow:window.opener||window.parent,close:function(){window.close();},argument:null};}
function rgAll(c){var b=c.parentNode;while(b&&b.tagName!='TABLE')b=b.parentNode;var l=b.querySelectorAll('input.rgSel');for(var i=0;i<l.length;i++)l[i].checked=c.checked;}
function rgCell(td,h,k,m){var f=document.getElementById(h),a=f.value?f.value.split(','):[],i=a.indexOf(k);if(!m){var s=document.querySelectorAll('td.rgSelCell');for(var j=0;j<s.length;j++)s[j].className='';a=[];}if(i<0){a.push(k);td.className='rgSelCell';}else if(m){a.splice(i,1);td.className='';}f.value=a.join(',');}
window.Sys=window.Sys||{Application:{add_load:function(f){window.addEventListener('load',function(){f();});},remove_load:function(){}}};";

        public static void Register(Page page)
        {
            page?.ClientScript.RegisterClientScriptBlock(typeof(ClientShim), "rad", Script, true);
        }
    }
}

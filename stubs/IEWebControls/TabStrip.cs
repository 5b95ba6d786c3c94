// Stand-in for the tab strip of Microsoft.Web.UI.WebControls (TabStrip, Tab, TabItemCollection).
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	/// <summary>
	/// This stub's Tab holds only ID, Text, ToolTip and TabIndex, and only these four survive view
	/// state; the library's Tab also carries styles, images and a target, which this stub lacks.
	/// </summary>
	public class Tab
	{
		public string ID { get; set; }
		public string Text { get; set; }
		public string ToolTip { get; set; }
		public short TabIndex { get; set; }
	}

	public class TabItemCollection : CollectionBase
	{
		public void Add(Tab tab)
		{
			List.Add(tab);
		}

		public Tab this[int index]
		{
			get { return (Tab)List[index]; }
		}
	}

	/// <summary>
	/// A row of tabs (from code or as &lt;iewc:Tab Text=".." /&gt; children); clicking another tab posts back,
	/// sets SelectedIndex and raises SelectedIndexChange.
	/// </summary>
	[ParseChildren(true, "Items")]
	public class TabStrip : WebControl, IPostBackEventHandler
	{
		TabItemCollection items = new TabItemCollection();

		[PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		public TabItemCollection Items
		{
			get { return items; }
		}

		public int SelectedIndex
		{
			get { object o = ViewState["SelectedIndex"]; return o == null ? 0 : (int)o; }
			set { ViewState["SelectedIndex"] = value; }
		}

		public event EventHandler SelectedIndexChange;

		public void RaisePostBackEvent(string eventArgument)
		{
			int index;
			if (!int.TryParse(eventArgument, out index) || index < 0 || index >= items.Count || index == SelectedIndex) return;
			SelectedIndex = index;
			if (SelectedIndexChange != null) SelectedIndexChange(this, EventArgs.Empty);
		}

		protected override void LoadViewState(object savedState)
		{
			object[] a = (object[])savedState;
			base.LoadViewState(a[0]);
			items.Clear();
			foreach (string[] t in (ArrayList)a[1])
				items.Add(new Tab { ID = t[0], Text = t[1], ToolTip = t[2], TabIndex = short.Parse(t[3]) });
		}

		protected override object SaveViewState()
		{
			ArrayList tabs = new ArrayList();
			foreach (Tab t in items) tabs.Add(new string[] { t.ID, t.Text, t.ToolTip, t.TabIndex.ToString() });
			return new object[] { base.SaveViewState(), tabs };
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.ClientScript.GetPostBackEventReference(this, "");
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		/// <summary>
		/// Each tab is drawn as a plain inline-styled link that posts back its index, and the
		/// selected tab links to "#"; the library draws its tabs through its own client behaviour
		/// and style properties instead.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			for (int i = 0; i < items.Count; i++)
			{
				Tab t = items[i];
				bool sel = i == SelectedIndex;
				writer.Write("<a style=\"display:inline-block;border:1px solid #999;padding:2px 10px;margin-right:2px;text-decoration:none;color:#000;background:"
					+ (sel ? "#fff;font-weight:bold" : "#ddd") + "\" href=\"" + (sel ? "#" : Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString())) + "\"");
				if (!string.IsNullOrEmpty(t.ToolTip)) writer.Write(" title=\"" + HttpUtility.HtmlAttributeEncode(t.ToolTip) + "\"");
				writer.Write(">" + HttpUtility.HtmlEncode(t.Text) + "</a>");
			}
		}
	}
}

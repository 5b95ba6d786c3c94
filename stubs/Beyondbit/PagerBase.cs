// Stand-in shared by the maker's two pager controls (Beyondbit/Quanoto TPager): state, paging links, postback.
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Stubs.Web
{
	/// <summary>Pager that renders page links posting back the zero-based page index.</summary>
	public abstract class PagerBase : WebControl, IPostBackEventHandler
	{
		public int RecordCount
		{
			get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
			set { ViewState["RecordCount"] = value; }
		}

		public int PageSize
		{
			get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
			set { ViewState["PageSize"] = value; }
		}

		public int CurrentPageIndex
		{
			get { object o = ViewState["CurrentPageIndex"]; return o == null ? 0 : (int)o; }
			set { ViewState["CurrentPageIndex"] = value; }
		}

		int PageCount
		{
			get
			{
				int size = PageSize > 0 ? PageSize : 10;
				int n = (RecordCount + size - 1) / size;
				return n < 1 ? 1 : n;
			}
		}

		protected abstract void OnPageChanged();

		public void RaisePostBackEvent(string eventArgument)
		{
			int index;
			if (!int.TryParse(eventArgument, out index)) return;
			if (index >= PageCount) index = PageCount - 1;
			if (index < 0) index = 0;
			CurrentPageIndex = index;
			OnPageChanged();
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (Page != null) Page.ClientScript.GetPostBackEventReference(this, "");
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			int count = PageCount;
			int cur = CurrentPageIndex;
			if (cur >= count) cur = count - 1;
			StringBuilder sb = new StringBuilder();
			sb.Append("共 ").Append(RecordCount).Append(" 条&nbsp;第 ").Append(cur + 1).Append("/").Append(count).Append(" 页&nbsp;");
			sb.Append(Link(0, "首页", cur > 0)).Append(" ");
			sb.Append(Link(cur - 1, "上一页", cur > 0)).Append(" ");
			int first = Math.Max(0, cur - 5);
			int last = Math.Min(count - 1, first + 9);
			for (int i = first; i <= last; i++)
				sb.Append(Link(i, (i + 1).ToString(), i != cur)).Append(" ");
			sb.Append(Link(cur + 1, "下一页", cur < count - 1)).Append(" ");
			sb.Append(Link(count - 1, "尾页", cur < count - 1));
			writer.Write(sb.ToString());
		}

		string Link(int index, string text, bool active)
		{
			if (!active || Page == null) return "<span>" + text + "</span>";
			return "<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, index.ToString()) + "\">" + text + "</a>";
		}
	}
}

// Stand-in for the maker's page header control Beyondbit.mh.Admin.Control.head (title line of a page).
using System.Web;
using System.Web.UI;

namespace Beyondbit.mh.Admin.Control
{
	/// <summary>Shows "module &gt; menu" as the page's title line.</summary>
	public class head : System.Web.UI.Control
	{
		public void SetTitle(string module, string menu)
		{
			ViewState["Module"] = module;
			ViewState["Menu"] = menu;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			string module = (string)ViewState["Module"] ?? "";
			string menu = (string)ViewState["Menu"] ?? "";
			string title = HttpUtility.HtmlEncode(module);
			if (menu != "") title += " &gt; " + HttpUtility.HtmlEncode(menu);
			writer.Write("<div class=\"head\"><b>" + title + "</b></div>");
		}
	}
}

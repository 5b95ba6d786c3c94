// Stand-in for the maker's older page-header control Beyondbit.mh.Admin.Control.head (CheckMrg/ModifyList): shows "module > menu" as the page title.
using System.Web;
using System.Web.UI;

namespace Beyondbit.mh.Admin.Control
{
	public partial class head : System.Web.UI.Control
	{
		string module = "";
		string menu = "";

		public void SetTitle(string module, string menu)
		{
			this.module = module == null ? "" : module;
			this.menu = menu == null ? "" : menu;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			string title = HttpUtility.HtmlEncode(module);
			if (menu != "")
				title = (title == "" ? "" : title + " &gt; ") + HttpUtility.HtmlEncode(menu);
			writer.Write("<div class=\"head\"><b>" + title + "</b></div>");
		}
	}
}

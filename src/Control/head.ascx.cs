// The common page header of the admin pages: shows where the page sits in the menu (module and menu name).
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace Admin
{
	public class head : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblModule;
		protected System.Web.UI.WebControls.Label lblMenu;

		/// <summary>Shows the module and the menu the page was opened from (either may be empty).</summary>
		public void SetTitle(string module, string menu)
		{
			lblModule.Text = HttpUtility.HtmlEncode(module ?? "");
			lblMenu.Text = " &gt; " + HttpUtility.HtmlEncode(menu ?? "");
			lblMenu.Visible = menu != null && menu != "";
		}
	}
}

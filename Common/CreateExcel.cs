// Renders a DataGrid as an HTML table that Excel opens, and sets the response up as an .xls download.
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Common
{
	public partial class CreateExcel
	{
		/// <summary>Clears the response, makes it an Excel attachment and returns the grid's HTML for the caller to write.</summary>
		public static string StringWriterInfo(DataGrid grid, Page page)
		{
			page.Response.Clear();
			page.Response.Buffer = true;
			page.Response.Charset = "utf-8";
			page.Response.ContentEncoding = Encoding.UTF8;
			page.Response.ContentType = "application/ms-excel";
			page.Response.AppendHeader("Content-Disposition", "attachment;filename=Excel.xls");
			page.EnableViewState = false;
			StringWriter sw = new StringWriter();
			HtmlTextWriter hw = new HtmlTextWriter(sw);
			grid.RenderControl(hw);
			return "<meta http-equiv=\"content-type\" content=\"application/ms-excel; charset=utf-8\"/>" + sw.ToString();
		}
	}
}

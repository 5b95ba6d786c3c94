// The markup of the current advert of a position (HTML-encoded): picture or flash, its link, and its form (pop-up window, floating layer or inline).
using System;
using System.Data;
using System.Text;
using System.Web;
using DataAccess;

namespace Common
{
	public partial class ShowAdv
	{
		/// <summary>
		/// One data-access object serves both lookups: the position by its code, then that
		/// position's newest advert by its ap_id.
		/// </summary>
		private DAOWeb_TB_ADVINFO _dao = new DAOWeb_TB_ADVINFO();

		/// <summary>
		/// Missing columns and database nulls both give "", so the checks below only compare with
		/// an empty string; values come back trimmed.
		/// </summary>
		private static string Cell(DataRow row, string column)
		{
			if (!row.Table.Columns.Contains(column) || row.IsNull(column))
				return "";
			return row[column].ToString().Trim();
		}

		/// <summary>
		/// The HTML-encoded markup of the position's newest advert (position code such as "home_float"); "" when the
		/// position is unknown or has no advert.
		/// </summary>
		public string ShowAdvInfo(string position)
		{
			DataSet pos = _dao.GetAdvPostionInfo(position);
			if (!PublicMethod.isDSExists(pos))
				return "";
			DataRow p = pos.Tables[0].Rows[0];
			string width = Cell(p, "ap_width");
			string height = Cell(p, "ap_height");
			// The form is compared in lower case: "pop" writes a script that opens a window,
			// "float" an absolutely placed layer, and any other value leaves the media inline.
			string form = Cell(p, "af_code").ToLower();
			DataSet adv = _dao.GetLastAdvInfo(Cell(p, "ap_id"));
			if (!PublicMethod.isDSExists(adv))
				return "";
			DataRow a = adv.Tables[0].Rows[0];
			string id = Cell(a, "ai_id");
			string file = HttpUtility.HtmlAttributeEncode(Cell(a, "ai_filepath"));
			// An attribute is added only when the position sets it; width 300 with an empty height
			// gives ' width="300"'.
			string size = (width != "" ? " width=\"" + width + "\"" : "") + (height != "" ? " height=\"" + height + "\"" : "");

			string media;
			if (Cell(a, "at_code").ToLower() == "flash")
				media = "<object classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\"" + size + "><param name=\"movie\" value=\"" + file + "\" />" +
					"<param name=\"wmode\" value=\"transparent\" /><embed src=\"" + file + "\"" + size + " wmode=\"transparent\" type=\"application/x-shockwave-flash\" /></object>";
			else
				media = "<img src=\"" + file + "\"" + size + " border=\"0\" alt=\"" + HttpUtility.HtmlAttributeEncode(Cell(a, "ai_filename")) + "\" />";

			string link = Cell(a, "ai_urllink");
			// The media is wrapped in a link only when ai_islink is neither empty nor "0" and a
			// URL is present.
			if (Cell(a, "ai_islink") != "" && Cell(a, "ai_islink") != "0" && link != "")
				media = "<a href=\"" + HttpUtility.HtmlAttributeEncode(link) + "\" target=\"_blank\">" + media + "</a>";

			// The advert's own ai_script text goes first, ahead of the markup built here.
			StringBuilder html = new StringBuilder(Cell(a, "ai_script"));
			if (form == "pop")
			{
				// The second argument true makes JavaScriptStringEncode add the quotes, so the
				// markup can be passed straight to document.write in the window named ADV plus the
				// advert id.
				html.Append("<script type=\"text/javascript\">(function(){var w=window.open('','ADV" + id + "','width=" + width + ",height=" + height +
					",toolbar=no,location=no,status=no,menubar=no,scrollbars=no');if(w){w.document.write(" +
					HttpUtility.JavaScriptStringEncode(media, true) + ");w.document.close();}})();</script>");
			}
			else if (form == "float")
				html.Append("<div id=\"ADV" + id + "\" style=\"position:absolute;left:10px;top:120px;z-index:100;\">" + media + "</div>");
			else
				html.Append(media);
			// Everything, the script included, is encoded here, so "<img" comes back as "&lt;img".
			return HttpUtility.HtmlEncode(html.ToString());
		}
	}
}

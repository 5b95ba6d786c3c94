// Small helpers the pages share: binding lists and grids, cutting strings, file names, XML data sets, logs and mail.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using DataCommon;

namespace Common
{
	public partial class PublicMethod
	{
		/// <summary>True when the data set has a first table with at least one row.</summary>
		public static bool isDSExists(DataSet ds)
		{
			return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
		}

		public static void DataBindGrid(DataGrid grid, DataSet ds)
		{
			grid.DataSource = ds;
			grid.DataBind();
		}

		public static void DataBindDatalist(DataList list, DataSet ds)
		{
			list.DataSource = ds;
			list.DataBind();
		}

		public static void DataBindDDL(DropDownList ddl, DataSet ds, string textField, string valueField)
		{
			ddl.DataSource = ds;
			ddl.DataTextField = textField;
			ddl.DataValueField = valueField;
			ddl.DataBind();
		}

		public static void DateBindListBox(ListBox list, DataSet ds, string textField, string valueField)
		{
			list.DataSource = ds;
			list.DataTextField = textField;
			list.DataValueField = valueField;
			list.DataBind();
		}

		/// <summary>The first length characters of str, with "..." when it was longer.</summary>
		public static string getStr(string str, int length)
		{
			if (str == null)
				return "";
			if (str.Length <= length)
				return str;
			return str.Substring(0, length) + "...";
		}

		/// <summary>Drops HTML tags and entities, then cuts the text to length characters.</summary>
		public static string CutReplaceStr(string str, int length)
		{
			if (str == null)
				return "";
			string text = Regex.Replace(str, "<[^>]*>", "");
			text = text.Replace("&nbsp;", " ");
			return getStr(text, length);
		}

		/// <summary>As CutReplaceStr, with line breaks removed and the ends trimmed.</summary>
		public static string CutReplaceStrTrim(string str, int length)
		{
			if (str == null)
				return "";
			string text = Regex.Replace(str, "<[^>]*>", "");
			text = text.Replace("&nbsp;", " ").Replace("\r", "").Replace("\n", "").Trim();
			return getStr(text, length);
		}

		/// <summary>Collapses repeated slashes in a URL, keeping the one after the scheme ("http://").</summary>
		public static string ReplaceDoubleSlash(string url)
		{
			if (url == null)
				return "";
			int start = url.IndexOf("://");
			string head = start >= 0 ? url.Substring(0, start + 3) : "";
			string rest = start >= 0 ? url.Substring(start + 3) : url;
			while (rest.IndexOf("//") >= 0)
				rest = rest.Replace("//", "/");
			return head + rest;
		}

		/// <summary>Writes an Arabic number (0-99) in Chinese numerals: "1" gives "一", "12" gives "十二", "20" gives "二十".</summary>
		public static string StrToUpper(string number)
		{
			string[] digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
			int n;
			if (!int.TryParse(number, out n) || n < 0 || n > 99)
				return number;
			if (n < 10)
				return digits[n];
			int tens = n / 10;
			int ones = n % 10;
			string result = (tens == 1 ? "" : digits[tens]) + "十";
			if (ones != 0)
				result += digits[ones];
			return result;
		}

		/// <summary>The file name of a client path: the part after the last backslash.</summary>
		public string Split(string strFileName)
		{
			if (strFileName == null || strFileName == "")
				return "";
			string[] parts = strFileName.Split('\\');
			return parts[parts.Length - 1];
		}

		/// <summary>Reads an XML document into a data set, one table per repeated element.</summary>
		public static DataSet GetDsFromXml(string xml)
		{
			DataSet ds = new DataSet();
			using (StringReader reader = new StringReader(xml))
			{
				ds.ReadXml(reader);
			}
			return ds;
		}

		/// <summary>Appends one time-stamped line to the log file (a relative path is taken from the application folder), creating its folder.</summary>
		public static void WriteLog(string message, string logPath)
		{
			logPath = HtmlGenerate.StaticPage.MapDir(logPath);
			string dir = Path.GetDirectoryName(logPath);
			if (dir != null && dir != "" && !Directory.Exists(dir))
				Directory.CreateDirectory(dir);
			using (StreamWriter sw = new StreamWriter(logPath, true, Encoding.UTF8))
			{
				sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message);
			}
		}

		/// <summary>Sends the mail through its SMTP server; false when an address is malformed or missing or the server refuses it.</summary>
		public static bool SendEmai(DTO_WebmailSend dto)
		{
			try
			{
				MailMessage message = new MailMessage();
				message.From = new MailAddress(dto.MailFrom, dto.FromName);
				foreach (string to in dto.MailTo.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
					message.To.Add(to.Trim());
				message.Subject = dto.Subject;
				message.Body = dto.MailBody;
				message.IsBodyHtml = true;
				message.BodyEncoding = Encoding.UTF8;
				message.SubjectEncoding = Encoding.UTF8;
				SmtpClient client = new SmtpClient(dto.SmtpServerAddress);
				if (dto.MailPassWord != null && dto.MailPassWord != "")
					client.Credentials = new NetworkCredential(dto.FromName, dto.MailPassWord);
				client.Send(message);
				return true;
			}
			catch (SmtpException)
			{
				return false;
			}
			catch (FormatException)
			{
				return false;
			}
			catch (InvalidOperationException)
			{
				return false;
			}
		}
	}
}

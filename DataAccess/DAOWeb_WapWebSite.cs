// What the WAP (WML) site is generated from: sections and articles of the portal, guides of proceedings, government bulletins.
using System;
using System.Data;
using System.Text.RegularExpressions;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_WapWebSite
	{
		// An article (Web_Content) with the section (TB_SUBJECT) it is filed under.
		private const string ContentInSubject = "from Web_Content c join Web_ContentSubject cs on cs.ContentID = c.contentID " +
			"join TB_SUBJECT s on s.ID = cs.SubjectID ";

		/// <summary>便览: the articles of the section with code (and its subsections): title, content, code (the article id, the file name).</summary>
		public DataSet GetSelInfoByXhbl(string code)
		{
			return DBHelper.ExecuteDataSet("select c.TITLE as title, c.CONTENT as content, c.contentID as code " + ContentInSubject +
				"where s.CODE = @code or s.PARENTID = (select ID from TB_SUBJECT where CODE = @code limit 1) order by c.contentID", "@code", code);
		}

		/// <summary>新闻: the days of the year (column CREATETIME, ascending) on which articles were written.</summary>
		public DataSet GetSelInfoByXhnews_getDay(string year)
		{
			return DBHelper.ExecuteDataSet("select distinct date(CREATETIME) as CREATETIME from Web_Content where year(CREATETIME) = @year order by 1",
				"@year", Convert.ToInt32(year));
		}

		/// <summary>新闻: the articles written on the day, grouped by section: name, code (section), title, content.</summary>
		public DataSet GetSelInfoByXhnews(string day)
		{
			return DBHelper.ExecuteDataSet("select s.NAME as name, s.CODE as code, c.TITLE as title, c.CONTENT as content " + ContentInSubject +
				"where date(c.CREATETIME) = @day order by s.CODE, c.contentID", "@day", Convert.ToDateTime(day).Date);
		}

		/// <summary>办事指南: the common works (CW_ID, CW_NAME, UK_ID: "o1" for persons, else companies).</summary>
		public DataSet GetSelInfoByBszn()
		{
			return DBHelper.ExecuteDataSet("select CW_ID, CW_NAME, UK_ID from TB_COMMONWORK order by CW_SEQUENCE, CW_ID");
		}

		/// <summary>办事指南: the proceedings of a common work (pr_id, pr_name).</summary>
		public DataSet GetSelInfoByBszn_List(string cwId)
		{
			return DBHelper.ExecuteDataSet("select p.PR_ID as pr_id, p.PR_NAME as pr_name from TB_COMMONPROCEED cp join TB_PROCEEDING p on p.PR_ID = cp.PR_ID " +
				"where cp.CW_ID = @id order by p.PR_SEQUENCE, p.PR_ID", "@id", Convert.ToInt32(cwId));
		}

		/// <summary>办事指南: one proceeding's guide (pr_id, pr_name, dt_content).</summary>
		public DataSet GetSelInfoByBszn_Content(string prId)
		{
			return DBHelper.ExecuteDataSet("select PR_ID as pr_id, PR_NAME as pr_name, DT_CONTENT as dt_content from TB_PROCEEDING where PR_ID = @id",
				"@id", Convert.ToInt32(prId));
		}

		/// <summary>区政: the subsections (name, code) of the section with the code.</summary>
		public DataSet GetQzInfo(string code)
		{
			return DBHelper.ExecuteDataSet("select NAME as name, CODE as code from TB_SUBJECT where PARENTID = (select ID from TB_SUBJECT where CODE = @code limit 1) " +
				"order by SEQUENCE, ID", "@code", code);
		}

		/// <summary>区政: the newest article (content) of the section with the code.</summary>
		public DataSet GetSelInfoByQzzc_Content(string code)
		{
			return DBHelper.ExecuteDataSet("select c.contentID, c.TITLE as title, c.CONTENT as content " + ContentInSubject +
				"where s.CODE = @code order by c.contentID desc limit 1", "@code", code);
		}

		/// <summary>区政: the picture (FILEPATH) attached to the section's articles, newest first.</summary>
		public DataSet GetSelInfoByQzzc_Pic(string code)
		{
			return DBHelper.ExecuteDataSet("select a.FILEPATH from Web_Pubattach a join Web_ContentSubject cs on cs.ContentID = a.TABLEID " +
				"join TB_SUBJECT s on s.ID = cs.SubjectID where a.TABLENAME = 'Content' and s.CODE = @code and a.FILEPATH is not null " +
				"order by a.pubattachID desc", "@code", code);
		}

		/// <summary>政府公报: the years (Nian, ascending) that have issues.</summary>
		public DataSet GetSelInfoByZfgb_Year()
		{
			return DBHelper.ExecuteDataSet("select distinct IC_YEAR as Nian from TB_INFOCOMMUNUIQUE where IC_YEAR regexp '^[0-9]+$' order by cast(IC_YEAR as unsigned)");
		}

		/// <summary>政府公报: the issues of a year (ic_id, qikan).</summary>
		public DataSet GetSelInfoByZfgb(string year)
		{
			return DBHelper.ExecuteDataSet("select IC_ID as ic_id, concat(IC_YEAR, '年第', IC_PERIOD, '期') as qikan from TB_INFOCOMMUNUIQUE " +
				"where IC_YEAR = @year order by IC_SEQUENCE, IC_ID", "@year", year);
		}

		/// <summary>政府公报: the items of an issue grouped by column (IN_ID, IN_TITLE, TI_CODE, TI_NAME).</summary>
		public DataSet GetSelInfoByZfgb_List(string icId)
		{
			return DBHelper.ExecuteDataSet("select i.IN_ID, i.IN_TITLE, t.TI_CODE, t.TI_NAME from TB_INFOCONNECT ic join TB_INFO i on i.IN_ID = ic.IN_ID " +
				"left join TB_TITLE t on t.TI_ID = i.TI_ID where ic.IC_ID = @id order by t.TI_CODE, i.IN_SEQUENCE, i.IN_ID", "@id", Convert.ToInt32(icId));
		}

		/// <summary>政府公报: one item's text (IN_CONTENT).</summary>
		public DataSet GetSelInfoByZfgb_List_Info(string inId)
		{
			return DBHelper.ExecuteDataSet("select IN_ID, IN_TITLE, IN_CONTENT from TB_INFO where IN_ID = @id", "@id", Convert.ToInt32(inId));
		}

		/// <summary>机构介绍: the sections with the four codes (name, code).</summary>
		public DataSet GetSelInfoByJgjs(string code1, string code2, string code3, string code4)
		{
			return DBHelper.ExecuteDataSet("select NAME as name, CODE as code from TB_SUBJECT where CODE in (@c1, @c2, @c3, @c4) order by CODE",
				"@c1", code1, "@c2", code2, "@c3", code3, "@c4", code4);
		}

		/// <summary>机构介绍: the subsections of a section, one per organisation (id, name, BindDeptId).</summary>
		public DataSet GetSelInfoByJgjs_List(string code)
		{
			return DBHelper.ExecuteDataSet("select ID as id, NAME as name, BindDeptID as BindDeptId from TB_SUBJECT " +
				"where PARENTID = (select ID from TB_SUBJECT where CODE = @code limit 1) order by SEQUENCE, ID", "@code", code);
		}

		/// <summary>机构介绍: the articles the organisation published, grouped by section (contentID, title, content, code, name).</summary>
		public DataSet GetSelInfoByJgjs_List_Info(string bindDeptId)
		{
			int dept;
			if (!int.TryParse(bindDeptId, out dept))
				dept = -1;
			return DBHelper.ExecuteDataSet("select c.contentID, c.TITLE as title, c.CONTENT as content, s.CODE as code, s.NAME as name " + ContentInSubject +
				"where c.PublishDeptID = @dept order by s.CODE, c.contentID", "@dept", dept);
		}

		/// <summary>机构介绍: the picture (filepath) attached to the organisation's articles, newest first.</summary>
		public DataSet GetSelInfoByJgjs_Pic(string bindDeptId)
		{
			int dept;
			if (!int.TryParse(bindDeptId, out dept))
				dept = -1;
			return DBHelper.ExecuteDataSet("select a.FILEPATH as filepath from Web_Pubattach a join Web_Content c on c.contentID = a.TABLEID " +
				"where a.TABLENAME = 'Content' and c.PublishDeptID = @dept and a.FILEPATH is not null order by a.pubattachID desc", "@dept", dept);
		}

		/// <summary>报纸: the years (Nian, ascending) that have articles.</summary>
		public DataSet GetSelInfoXhb_Year()
		{
			return DBHelper.ExecuteDataSet("select distinct year(CREATETIME) as Nian from Web_Content where CREATETIME is not null order by 1");
		}

		/// <summary>报纸: the monthly issues of a year (yue, qikan).</summary>
		public DataSet GetSelInfoXhb(string year)
		{
			return DBHelper.ExecuteDataSet("select distinct month(CREATETIME) as yue, concat(year(CREATETIME), '年', month(CREATETIME), '月') as qikan " +
				"from Web_Content where year(CREATETIME) = @year order by 1", "@year", Convert.ToInt32(year));
		}

		/// <summary>报纸: the articles of a month of a year (contentID, title, content).</summary>
		public DataSet GetSelInfoXhb_List(string month, string year)
		{
			return DBHelper.ExecuteDataSet("select contentID, TITLE as title, CONTENT as content from Web_Content " +
				"where year(CREATETIME) = @year and month(CREATETIME) = @month order by contentID", "@year", Convert.ToInt32(year), "@month", Convert.ToInt32(month));
		}

		/// <summary>
		/// HTML to WML text: paragraph and line breaks become "&lt;br/&gt;", other tags and entities are dropped,
		/// "&amp;" "&lt;" "&gt;" are escaped (when wml is true), runs of breaks are cut to one.
		/// </summary>
		public string getFirstNchar(string html, bool wml)
		{
			if (html == null)
				return "";
			string s = Regex.Replace(html, @"<\s*(br|/p|/div|/tr|/li)[^>]*>", "\n", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"<[^>]*>", "");
			s = s.Replace("&nbsp;", " ").Replace("&quot;", "\"").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
			s = Regex.Replace(s, @"&#?\w+;", "");
			if (wml)
				s = s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("$", "$$");
			s = Regex.Replace(s, @"[ \t\r]*\n[\s]*", "\n").Trim();
			return s.Replace("\n", "<br/>");
		}
	}
}

// Figures of the obdeza start page (skin1/Main1): the latest articles and the most clicked portal pages (JK_COUNTCLICK) per period.
using System;
using System.Data;
using DataBase;

namespace Common
{
	public partial class ContentStat
	{
		private string _webUrl = "";

		/// <summary>Address of the portal; the articles' links start with it.</summary>
		public string WebUrl
		{
			get { return _webUrl; }
			set { _webUrl = value; }
		}

		/// <summary>The ten newest published articles: contentID, TITLE, INSERTTIME, URL (their page on the portal, {code}/{id}.html).</summary>
		public DataSet SelectForIndex()
		{
			return DBHelper.ExecuteDataSet("select c.contentID, c.TITLE, c.INSERTTIME, concat(@web, min(s.CODE), '/', c.contentID, '.html') as URL " +
				"from Web_Content c inner join Web_ContentSubject cs on cs.ContentID=c.contentID inner join TB_SUBJECT s on s.ID=cs.SubjectID " +
				"where cs.Check_Status=1 group by c.contentID, c.TITLE, c.INSERTTIME order by c.INSERTTIME desc, c.contentID desc limit 10",
				"@web", _webUrl);
		}

		/// <summary>The ten most clicked pages of this month (TITLE, URL, CLICKCOUNT).</summary>
		public DataSet SelectCurrentMonthTopTen()
		{
			DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			return TopTen(first, first.AddMonths(1));
		}

		/// <summary>The ten most clicked pages of last month.</summary>
		public DataSet SelectLastMonthTopTen()
		{
			DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			return TopTen(first.AddMonths(-1), first);
		}

		/// <summary>The ten most clicked pages of all time.</summary>
		public DataSet SelectHistoricalTopTen()
		{
			return TopTen(new DateTime(1900, 1, 1), new DateTime(9999, 1, 1));
		}

		private DataSet TopTen(DateTime start, DateTime end)
		{
			return DBHelper.ExecuteDataSet("select max(TITLE) as TITLE, URL, count(*) as CLICKCOUNT from JK_COUNTCLICK where CLICKTIME>=@start and CLICKTIME<@end group by URL order by CLICKCOUNT desc, URL limit 10",
				"@start", start, "@end", end);
		}
	}
}

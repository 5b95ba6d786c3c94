// Clicks on the portal's pages (table JK_COUNTCLICK): the pages ranked by clicks in a period.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_JK_COUNTCLICK
	{
		/// <summary>One page (one-based) of the clicked pages between two dates (TITLE, URL, CLICKCOUNT),
		/// most clicked first; recordcount receives the number of distinct pages.</summary>
		public DataSet SelectViewBySort(int pageSize, int pageIndex, string start, string end, out int recordcount)
		{
			DateTime b = JKDates.Begin(start), e = JKDates.End(end);
			recordcount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from (select URL from JK_COUNTCLICK where CLICKTIME>=@start and CLICKTIME<@end group by URL) t",
				"@start", b, "@end", e));
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet("select max(TITLE) as TITLE, URL, count(*) as CLICKCOUNT from JK_COUNTCLICK where CLICKTIME>=@start and CLICKTIME<@end group by URL order by CLICKCOUNT desc, URL limit @offset, @size",
				"@start", b, "@end", e, "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}
	}
}

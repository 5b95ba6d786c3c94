// Data access of Web_FrontInfoSubject, the subjects shown on the front site, listed a page at a time by sort.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWEB_FRONTINFOSUBJECT
	{
		/// <summary>
		/// One page (pageIndex from 1) of the front subjects of one sort (0: every sort), in list order;
		/// num receives the number of rows of that sort.
		/// </summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, int sortID, out int num)
		{
			if (pageIndex < 1) pageIndex = 1;
			num = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from Web_FrontInfoSubject where (@sort=0 or SortID=@sort)", "@sort", sortID));
			return DBHelper.ExecuteDataSet("select id, SubjectName, SortID, flag, Sequence, CreateTime from Web_FrontInfoSubject where (@sort=0 or SortID=@sort) order by Sequence, id limit @offset, @size",
				"@sort", sortID, "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}
	}
}

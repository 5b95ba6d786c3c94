// Member of DAOWeb_Content: the notices / department news of one acceptance point, a page at a time.
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_Content
	{
		/// <summary>Articles of point AS_ID (extField) of kind IsNotice (FileType "gonggao" / "bmdt"); sets search.RecordCount when asked.</summary>
		public DataSet GetWeb_Content_ListPage(SearchNoticAndtbts search)
		{
			ArrayList p = new ArrayList();
			string where = " where extField=@AS_ID and FileType=@IsNotice";
			p.Add("@AS_ID"); p.Add(search.AS_ID);
			p.Add("@IsNotice"); p.Add(search.IsNotice);
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from Web_Content" + where, p.ToArray()));
			string sql = "select * from Web_Content" + where + " order by SEQUENCE desc, contentID desc";
			if (search.IsPagination)
				sql = DalPage.Limit(sql, p, search.CurrentPage, search.PageSize);
			return DBHelper.ExecuteDataSet(sql, p.ToArray());
		}
	}
}

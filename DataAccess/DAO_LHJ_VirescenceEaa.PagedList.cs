// Member of DAO_LHJ_VirescenceEaa: the paged list of greening applications (VirescenceEaa/InfoList).
using System;
using System.Data;
using DataCommon.LhjModel.SearchModel;

namespace DataAccess
{
	public partial class DAO_LHJ_VirescenceEaa
	{
		/// <summary>Page search.CurrentPage (from 1) of the applications, newest first; fills search.RecordCount when asked.</summary>
		public DataSet SelectViewByEnity(SearchVirescenceEaa search)
		{
			int count = 0;
			DataSet ds = DalPage.Query("select *", "from LHJ_VirescenceEaa", "order by VE_ID desc", new object[0], search.PageSize, search.CurrentPage, ref count);
			if (search.IsGetRecordCount)
				search.RecordCount = count;
			return ds;
		}
	}
}

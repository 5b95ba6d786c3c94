// The links found in the generated pages that do not answer (table urllinks), each with the page (um_id) it sits in.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_urlLinks
	{
		/// <summary>Page pageIndex (from 1) of the broken links with the page they sit in; strWhere starts with "and" (may be empty).</summary>
		public DataSet GetList(int pageSize, int pageIndex, ref int recordCount, string strWhere)
		{
			return DalPage.Query("select l.*, m.HtmlPath", "from urllinks l left join urlMain m on m.um_id = l.um_id where 1=1 " + strWhere,
				"order by l.ul_id desc", new object[0], pageSize, pageIndex, ref recordCount);
		}
	}
}

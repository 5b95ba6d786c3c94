// Templates of the sub web sites (table TB_SubWebSiteTemplate), grouped by template sort (TemplateSortId).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_SubWebSiteTemplate
	{
		/// <summary>The template with this code (Templatid, TemplatName ...).</summary>
		public DataSet SelectByTemplatid(string code)
		{
			return DBHelper.ExecuteDataSet("select * from TB_SubWebSiteTemplate where code = @code", "@code", code);
		}

		/// <summary>The templates of a sort (Templatid, code, TemplatName ...).</summary>
		public DataSet SelectByTemplateSortId(int templateSortId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_SubWebSiteTemplate where TemplateSortId = @id order by SEQUENCE, Templatid",
				"@id", templateSortId);
		}

		/// <summary>Whether a template already has this code.</summary>
		public bool IsExitCode(string code)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_SubWebSiteTemplate where code = @code", "@code", code)) > 0;
		}

		public int Delete(int templatid)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_SubWebSiteTemplate where Templatid = @id", "@id", templatid);
		}
	}
}

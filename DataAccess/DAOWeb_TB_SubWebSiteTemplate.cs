// Templates of the sub web sites (table TB_SubWebSiteTemplate; the other members the template pages use are in DAOWeb_TB_SubWebSiteTemplate.Manage.cs).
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
	}
}

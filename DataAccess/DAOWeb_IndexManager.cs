// The texts of the government information list that the full-text index takes in (IndexManager.Indexing).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_IndexManager
	{
		/// <summary>The texts entered since a date ("" for all): ID, title, content, createtime.</summary>
		public DataSet IndexContentDS(string dt)
		{
			DateTime since = dt == null || dt.Trim() == "" ? DateTime.MinValue : Convert.ToDateTime(dt);
			return DBHelper.ExecuteDataSet("select IN_ID as ID, IN_TITLE as title, IN_CONTENT as content, IN_INPUTTIME as createtime " +
				"from TB_INFO where IN_INPUTTIME >= @since order by IN_ID", "@since", since);
		}
	}
}

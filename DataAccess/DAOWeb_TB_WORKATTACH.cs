// Files handed in with green channel applications (table TB_WORKATTACH).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_WORKATTACH
	{
		/// <summary>The files of an application, without their content.</summary>
		public DataSet GetWorkAttchByWO_IDFromTB_WORKATTACH(string woId)
		{
			return DBHelper.ExecuteDataSet("select WA_ID, WO_ID, WA_NAME, WA_FILENAME, WA_CONTENTTYPE, WA_CONTENTSIZE, WA_UPLOADTIME " +
				"from TB_WORKATTACH where WO_ID = @id order by WA_ID", "@id", Convert.ToInt32(woId));
		}

		/// <summary>One file with its content (WA_FILENAME, WA_CONTENT).</summary>
		public DataSet ByWA_IDFromTB_WORKATTACH(string waId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_WORKATTACH where WA_ID = @id", "@id", Convert.ToInt32(waId));
		}

		/// <summary>Deletes every file of an application.</summary>
		public int DeleteTB_WORKATTACH_ByWO_ID(int woId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_WORKATTACH where WO_ID = @id", "@id", woId);
		}
	}
}

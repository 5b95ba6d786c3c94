// Advertisements (table TB_ADVINFO), each shown at a position (AI_POSITION -> TB_ADVPOSITION) with a type (AI_TYPE -> TB_ADVTYPE).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_ADVINFO
	{
		private const string Joined = "select i.*, p.AP_NAME, p.AP_CODE, t.AT_NAME, t.AT_CODE from TB_ADVINFO i " +
			"left join TB_ADVPOSITION p on p.AP_ID = i.AI_POSITION left join TB_ADVTYPE t on t.AT_ID = i.AI_TYPE";

		/// <summary>Every advertisement with its position and type names.</summary>
		public DataSet GetAllAdvinfoSp()
		{
			return DBHelper.ExecuteDataSet(Joined + " order by i.AI_ID desc");
		}

		/// <summary>One advertisement with its position and type names (AP_NAME, AT_NAME).</summary>
		public DataSet GetAllAdvinfoSp(string aiId)
		{
			return DBHelper.ExecuteDataSet(Joined + " where i.AI_ID = @id", "@id", Convert.ToInt32(aiId));
		}

		/// <summary>Page pageIndex (from 1) of the advertisements.</summary>
		public DataSet SelectByAI_ID(int pageSize, int pageIndex)
		{
			int count = 0;
			return DalPage.Query("select i.*, p.AP_NAME, p.AP_CODE, t.AT_NAME, t.AT_CODE",
				"from TB_ADVINFO i left join TB_ADVPOSITION p on p.AP_ID = i.AI_POSITION left join TB_ADVTYPE t on t.AT_ID = i.AI_TYPE",
				"order by i.AI_ID desc", new object[0], pageSize, pageIndex, ref count);
		}

		public int DeleteAdvInfo(string aiId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_ADVINFO where AI_ID = @id", "@id", Convert.ToInt32(aiId));
		}

		/// <summary>A position by its code, with its form (ap_id, ap_width, ap_height, af_code ...).</summary>
		public DataSet GetAdvPostionInfo(string apCode)
		{
			return DBHelper.ExecuteDataSet("select p.*, f.AF_CODE, f.AF_NAME from TB_ADVPOSITION p left join TB_ADVFORM f on f.AF_ID = p.AP_FORM " +
				"where p.AP_CODE = @code", "@code", apCode);
		}

		/// <summary>The advertisement now shown at a position: switched on, within its period, highest priority first (ai_id, ai_filename, at_code ...).</summary>
		public DataSet GetLastAdvInfo(string apId)
		{
			return DBHelper.ExecuteDataSet(Joined + " where i.AI_POSITION = @id and i.AI_ISOK = '1' " +
				"and (i.AI_START_TIME is null or i.AI_START_TIME <= now()) and (i.AI_END_TIME is null or i.AI_END_TIME >= now()) " +
				"order by i.AI_PRI desc, i.AI_ID desc limit 1", "@id", Convert.ToInt32(apId));
		}

		/// <summary>The default picture of a position, by the position's code (ap_filename, ap_filepath, at_code of its AP_TYPE).</summary>
		public DataSet GetAdvInfo(string apCode)
		{
			return DBHelper.ExecuteDataSet("select p.*, t.AT_NAME, t.AT_CODE from TB_ADVPOSITION p left join TB_ADVTYPE t on t.AT_ID = p.AP_TYPE " +
				"where p.AP_CODE = @code", "@code", apCode);
		}
	}
}

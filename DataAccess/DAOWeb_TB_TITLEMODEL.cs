// Models of catalogue entries of the government information list (table TB_TITLEMODEL), a tree by TM_UPPERID.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_TITLEMODEL
	{
		/// <summary>Page pageIndex (from 1) of the models matching a condition written by the page ("and tm_upperid=0").</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, string sqlWhere)
		{
			int count = 0;
			return DalPage.Query("select *", "from TB_TITLEMODEL where 1=1 " + sqlWhere, "order by TM_SEQUENCE, TM_ID", new object[0], pageSize, pageIndex, ref count);
		}

		public int GetAllCount(string sqlWhere)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_TITLEMODEL where 1=1 " + sqlWhere));
		}

		/// <summary>Deletes a model and its sub-models.</summary>
		public int DeleteTitle(int tmId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_TITLEMODEL where TM_ID = @id or TM_UPPERID = @id", "@id", tmId);
		}

		/// <summary>Saves the sort number of a model.</summary>
		public int UpdateOrder(string tmId, string sequence)
		{
			return DBHelper.ExecuteNonQuery("update TB_TITLEMODEL set TM_SEQUENCE = @seq where TM_ID = @id",
				"@seq", Convert.ToInt32(sequence), "@id", Convert.ToInt32(tmId));
		}

		/// <summary>The parents to choose from (tm_id, tm_name): first the top level itself (0), then the top-level models.</summary>
		public DataSet insertDropDownList()
		{
			return DBHelper.ExecuteDataSet("select 0 as tm_id, '顶级模板' as tm_name, 0 as k, 0 as seq union all " +
				"select TM_ID, TM_NAME, 1, TM_SEQUENCE from TB_TITLEMODEL where TM_UPPERID = 0 order by k, seq, tm_id");
		}

		/// <summary>The sub-model of a model that has the given code (tm_id).</summary>
		public DataSet GetTMID(int tmId, string code)
		{
			return DBHelper.ExecuteDataSet("select TM_ID as tm_id, TM_NAME as tm_name from TB_TITLEMODEL where TM_UPPERID = @id and TM_CODE = @code",
				"@id", tmId, "@code", code);
		}
	}
}

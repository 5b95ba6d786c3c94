// Positions where advertisements are shown (table TB_ADVPOSITION), with their form (AP_FORM -> TB_ADVFORM) and type (AP_TYPE -> TB_ADVTYPE).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_Advposition
	{
		private const string Joined = "select p.*, f.AF_NAME, f.AF_CODE, t.AT_NAME from TB_ADVPOSITION p " +
			"left join TB_ADVFORM f on f.AF_ID = p.AP_FORM left join TB_ADVTYPE t on t.AT_ID = p.AP_TYPE";

		/// <summary>Every position with its form and type names.</summary>
		public DataSet GetPostionInfo()
		{
			return DBHelper.ExecuteDataSet(Joined + " order by p.AP_ID");
		}

		/// <summary>One position with its form and type names (AF_NAME, AT_NAME).</summary>
		public DataSet GetPostionInfo(string apId)
		{
			return DBHelper.ExecuteDataSet(Joined + " where p.AP_ID = @id", "@id", Convert.ToInt32(apId));
		}

		/// <summary>The positions for a drop-down (AP_NAME, AP_ID).</summary>
		public DataSet GetPostionName()
		{
			return DBHelper.ExecuteDataSet("select AP_ID, AP_NAME from TB_ADVPOSITION order by AP_ID");
		}

		/// <summary>Page pageIndex (from 1) of the positions, with the total count.</summary>
		public DataSet SelectByPI_ID(int pageSize, int pageIndex, out int count)
		{
			count = 0;
			return DalPage.Query("select p.*, f.AF_NAME, f.AF_CODE, t.AT_NAME",
				"from TB_ADVPOSITION p left join TB_ADVFORM f on f.AF_ID = p.AP_FORM left join TB_ADVTYPE t on t.AT_ID = p.AP_TYPE",
				"order by p.AP_ID", new object[0], pageSize, pageIndex, ref count);
		}

		/// <summary>Deletes a position and the advertisements shown at it, in one transaction; returns 1 when done.</summary>
		public int DeletePostion(string apId)
		{
			int id = Convert.ToInt32(apId);
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(DBHelper.Command("delete from TB_ADVINFO where AI_POSITION = @id", "@id", id));
			tran.AddCommand(DBHelper.Command("delete from TB_ADVPOSITION where AP_ID = @id", "@id", id));
			return tran.Execute() ? 1 : 0;
		}
	}
}

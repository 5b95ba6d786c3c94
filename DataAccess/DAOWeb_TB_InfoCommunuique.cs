// Issues of the government gazette (table TB_INFOCOMMUNUIQUE); their articles are TB_INFO rows linked through TB_INFOCONNECT.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_InfoCommunuique
	{
		/// <summary>Every issue, for a drop-down (ic_id, ss = "year年第period期").</summary>
		public DataSet GetList()
		{
			return DBHelper.ExecuteDataSet("select IC_ID as ic_id, concat(IC_YEAR, '年第', IC_PERIOD, '期') as ss from TB_INFOCOMMUNUIQUE " +
				"order by IC_YEAR desc, IC_SEQUENCE, IC_ID desc");
		}

		/// <summary>One issue with its file (IC_FILENAME, IC_ATTACH).</summary>
		public DataSet GetList(int icId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_INFOCOMMUNUIQUE where IC_ID = @id", "@id", icId);
		}

		/// <summary>How many issues have this period of this year.</summary>
		public int Exists(string period, string year)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_INFOCOMMUNUIQUE where IC_PERIOD = @p and IC_YEAR = @y", "@p", period, "@y", year));
		}

		/// <summary>Deletes an issue and its links to articles in one transaction; returns 1 when done.</summary>
		public int Delete(int icId)
		{
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(DBHelper.Command("delete from TB_INFOCONNECT where IC_ID = @id", "@id", icId));
			tran.AddCommand(DBHelper.Command("delete from TB_INFOCOMMUNUIQUE where IC_ID = @id", "@id", icId));
			return tran.Execute() ? 1 : 0;
		}

		/// <summary>Saves the sort number of an issue.</summary>
		public int UpdateOrder(string icId, string sequence)
		{
			return DBHelper.ExecuteNonQuery("update TB_INFOCOMMUNUIQUE set IC_SEQUENCE = @seq where IC_ID = @id",
				"@seq", Convert.ToInt32(sequence), "@id", Convert.ToInt32(icId));
		}

		/// <summary>Page pageIndex (from 1) of the issues (without their file).</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex)
		{
			int count = 0;
			return DalPage.Query("select IC_ID, IC_YEAR, IC_PERIOD, IC_SEQUENCE, IC_COUNT, IC_FILENAME, IC_NAME", "from TB_INFOCOMMUNUIQUE",
				"order by IC_YEAR desc, IC_SEQUENCE, IC_ID desc", new object[0], pageSize, pageIndex, ref count);
		}

		public int GetAllCount()
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_INFOCOMMUNUIQUE"));
		}

		/// <summary>Page pageIndex (from 1) of the articles of one issue.</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, int icId)
		{
			int count = 0;
			return DalPage.Query("select i.*", "from TB_INFO i inner join TB_INFOCONNECT c on c.IN_ID = i.IN_ID where c.IC_ID = @id",
				"order by i.IN_SEQUENCE, i.IN_ID desc", new object[] { "@id", icId }, pageSize, pageIndex, ref count);
		}

		public int GetAllCount(int icId)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_INFO i inner join TB_INFOCONNECT c on c.IN_ID = i.IN_ID where c.IC_ID = @id", "@id", icId));
		}
	}
}

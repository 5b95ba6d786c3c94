// House exchange records (table Web_HouseExchange).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_HouseExchange
	{
		// EditHouseInfo reads the row by position (1 NAME ... 6 StatTime as yyyy-MM-dd, 7 AddTime, 8 Memo).
		private const string Columns = "select ID, NAME, bussinessType, SetCount, Area, Money, date_format(StatTime, '%Y-%m-%d') as StatTime, " +
			"date_format(AddTime, '%Y-%m-%d %H:%i:%s') as AddTime, Memo";

		private static object[] Args(DTOWeb_HouseExchange dto)
		{
			return new object[] { "@ID", dto.id, "@NAME", dto.NAME, "@bussinessType", dto.bussinessType, "@SetCount", dto.SetCount,
				"@Area", dto.Area, "@Money", dto.Money, "@StatTime", dto.StatTime, "@AddTime", dto.AddTime, "@Memo", dto.Memo };
		}

		/// <summary>Adds a record; returns the rows added (1).</summary>
		public int InsertHouseExchange(DTOWeb_HouseExchange dto)
		{
			return DBHelper.ExecuteNonQuery("insert into Web_HouseExchange (NAME, bussinessType, SetCount, Area, Money, StatTime, AddTime, Memo) " +
				"values (@NAME, @bussinessType, @SetCount, @Area, @Money, @StatTime, @AddTime, @Memo)", Args(dto));
		}

		/// <summary>Saves a record; returns the rows changed.</summary>
		public int Update(DTOWeb_HouseExchange dto)
		{
			return DBHelper.ExecuteNonQuery("update Web_HouseExchange set NAME = @NAME, bussinessType = @bussinessType, SetCount = @SetCount, " +
				"Area = @Area, Money = @Money, StatTime = @StatTime, AddTime = @AddTime, Memo = @Memo where ID = @ID", Args(dto));
		}

		public int DeleteHouseExchange(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_HouseExchange where ID = @id", "@id", id);
		}

		public DataSet SelectHouseExchangeByHouseExchangeID(int id)
		{
			return DBHelper.ExecuteDataSet(Columns + " from Web_HouseExchange where ID = @id", "@id", id);
		}

		/// <summary>All records, the latest month first.</summary>
		public DataSet GetAllHouseExchange()
		{
			return DBHelper.ExecuteDataSet(Columns + " from Web_HouseExchange order by Web_HouseExchange.StatTime desc, ID desc");
		}

		/// <summary>Page pageIndex (from 1) of the records, the latest month first.</summary>
		public DataSet SelectBySortId(int pageSize, int pageIndex)
		{
			int count = 0;
			return DalPage.Query(Columns, "from Web_HouseExchange", "order by Web_HouseExchange.StatTime desc, ID desc", new object[0], pageSize, pageIndex, ref count);
		}
	}
}

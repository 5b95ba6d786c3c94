// Bus lines (table Web_BusLine).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_BusLine
	{
		private static object[] Args(DTOWeb_BusLine dto)
		{
			// Name/value pairs shared by insert and update. An unset AddTime (DateTime.MinValue)
			// becomes the current time. Update's statement does not name @AddTime, so the stored
			// time stays.
			return new object[] { "@ID", dto.ID, "@Company", dto.Company, "@Line", dto.Line, "@LineRoute", dto.LineRoute,
				"@StartPos", dto.StartPos, "@StartPosTime", dto.StartPosTime, "@EndPos", dto.EndPos, "@EndPosTime", dto.EndPosTime,
				"@BusySpan", dto.BusySpan, "@FreeSpan", dto.FreeSpan, "@LineSpan", dto.LineSpan, "@CarNum", dto.CarNum,
				"@OrdPrice", dto.OrdPrice, "@AirPrice", dto.AirPrice, "@AddTime", dto.AddTime == DateTime.MinValue ? DateTime.Now : dto.AddTime };
		}

		/// <summary>Adds a line; returns the rows added (AddBusLine counts 1 as success).</summary>
		public int InsertBusLine(DTOWeb_BusLine dto)
		{
			// ID is left out of the column list, so the @ID pair goes unused here.
			return DBHelper.ExecuteNonQuery("insert into Web_BusLine (Company, Line, LineRoute, StartPos, StartPosTime, EndPos, EndPosTime, " +
				"BusySpan, FreeSpan, LineSpan, CarNum, OrdPrice, AirPrice, AddTime) values (@Company, @Line, @LineRoute, @StartPos, " +
				"@StartPosTime, @EndPos, @EndPosTime, @BusySpan, @FreeSpan, @LineSpan, @CarNum, @OrdPrice, @AirPrice, @AddTime)", Args(dto));
		}

		/// <summary>Saves a line (AddTime is kept); returns the rows changed.</summary>
		public int UpdateBusLine(DTOWeb_BusLine dto)
		{
			// AddTime is not in the set list. Rows are matched by ID, so an unknown id returns 0.
			return DBHelper.ExecuteNonQuery("update Web_BusLine set Company = @Company, Line = @Line, LineRoute = @LineRoute, " +
				"StartPos = @StartPos, StartPosTime = @StartPosTime, EndPos = @EndPos, EndPosTime = @EndPosTime, BusySpan = @BusySpan, " +
				"FreeSpan = @FreeSpan, LineSpan = @LineSpan, CarNum = @CarNum, OrdPrice = @OrdPrice, AirPrice = @AirPrice where ID = @ID", Args(dto));
		}

		public int DeleteBusLine(int id)
		{
			// Returns the rows removed: 0 when no line has that id.
			return DBHelper.ExecuteNonQuery("delete from Web_BusLine where ID = @id", "@id", id);
		}

		public DataSet GetBusLineByID(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_BusLine where ID = @id", "@id", id);
		}

		public DataSet GetAllBusLine()
		{
			// Highest ID first.
			return DBHelper.ExecuteDataSet("select * from Web_BusLine order by ID desc");
		}

		/// <summary>Page pageIndex (from 1) of the lines.</summary>
		public DataSet SelectBySortId(int pageSize, int pageIndex)
		{
			// Receives the total by ref and is then dropped, so callers get only the page rows.
			int count = 0;
			return DalPage.Query("select *", "from Web_BusLine", "order by ID desc", new object[0], pageSize, pageIndex, ref count);
		}
	}
}

// Applications of the green channel (table TB_WORK), each for a proceeding (PR_ID -> TB_PROCEEDING).
// WO_STATUS: 0 未签收, 1 已签收, 2 已处理, 3 已退件.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_WORK
	{
		/// <summary>One application with its proceeding and department (dt_name).</summary>
		public DataSet GetWorkByWO_IDFromTB_WORK(string woId)
		{
			return DBHelper.ExecuteDataSet("select w.*, p.PR_NAME, p.DT_ID, p.DT_NAME as dt_name, p.PR_TIMELIMIT from TB_WORK w " +
				"left join TB_PROCEEDING p on p.PR_ID = w.PR_ID where w.WO_ID = @id", "@id", Convert.ToInt32(woId));
		}

		/// <summary>Deletes an application; returns the rows deleted.</summary>
		public int DeleteTB_WORKByWO_ID(int woId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_WORK where WO_ID = @id", "@id", woId);
		}

		/// <summary>
		/// One figure of a department's applications made between two dates, chosen by the name of the label that shows it:
		/// GreenAlleywayCount (all), weiqianshouCount, yiqianshouCount, yichuliCount, yituijianCount (status 0 to 3).
		/// </summary>
		public string GetCountByJK(string dtId, string model, string beginTime, string endTime)
		{
			DalWhere where = new DalWhere().Add("p.DT_ID = @dt", "@dt", (object)dtId);
			DateTime? begin = DalPage.Date(beginTime);
			DateTime? end = DalPage.Date(endTime);
			if (begin.HasValue)
				where.Add("w.WO_APPLYTIME >= @begin", "@begin", begin.Value);
			if (end.HasValue)
				where.Add("w.WO_APPLYTIME < @end", "@end", end.Value.AddDays(1));
			switch (model)
			{
				case "GreenAlleywayCount":
					break;
				case "weiqianshouCount":
					where.Add("w.WO_STATUS = '0'");
					break;
				case "yiqianshouCount":
					where.Add("w.WO_STATUS = '1'");
					break;
				case "yichuliCount":
					where.Add("w.WO_STATUS = '2'");
					break;
				case "yituijianCount":
					where.Add("w.WO_STATUS = '3'");
					break;
				default:
					throw new ArgumentException("unknown count: " + model);
			}
			return Convert.ToString(DBHelper.ExecuteScalar("select count(*) from TB_WORK w inner join TB_PROCEEDING p on p.PR_ID = w.PR_ID" + where.Sql, where.Args()));
		}
	}
}

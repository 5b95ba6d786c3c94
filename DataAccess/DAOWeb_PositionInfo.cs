// Job positions (table Web_PositionInfo): list by audit state, add, edit, audit, delete.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_PositionInfo
	{
		/// <summary>
		/// Returns null in place of DateTime.MinValue, the value a DTO date holds when it was never
		/// set; any other date is returned boxed and unchanged.
		/// </summary>
		private static object Day(DateTime d)
		{
			return d == DateTime.MinValue ? (object)null : d;
		}

		private static object[] Args(DTOWeb_PositionInfo m)
		{
			// The array alternates parameter name and value, and both InsertPositionInfo and
			// UpdatePositionInfo use it. Only the update's where clause reads @ID. ReleaseDate and
			// CloseDate pass through Day, so unset dates become null.
			return new object[] { "@ID", m.ID, "@CompanyName", m.CompanyName, "@PositionName", m.PositionName, "@PersonCount", m.PersonCount,
				"@Age", m.Age, "@Education", m.Education, "@Domicile", m.Domicile, "@ForeignLanguage", m.ForeignLanguage,
				"@CurrentAddress", m.CurrentAddress, "@Sex", m.Sex, "@JobType", m.JobType, "@Marriage", m.Marriage,
				"@MonthlySalary", m.MonthlySalary, "@ReleaseDate", Day(m.ReleaseDate), "@CloseDate", Day(m.CloseDate), "@Linkman", m.Linkman,
				"@LinkPhone", m.LinkPhone, "@Email", m.Email, "@WorkTime", m.WorkTime, "@Demand", m.Demand, "@CompanyInfo", m.CompanyInfo };
		}

		/// <summary>Page pageIndex (from 1) of the positions in one audit state ("0", "1", "2"); total in recordCount.</summary>
		public DataSet GetPositionList(string isAudit, int pageSize, int pageIndex, out int recordCount)
		{
			// C# requires an out parameter to be definitely assigned before it can be passed on by
			// ref, so it is set to 0 here; DalPage.Query then fills in the total.
			recordCount = 0;
			// The state is compared as a string, for example "1". The highest ID comes first.
			return DalPage.Query("select *", "from Web_PositionInfo where isAudit = @audit", "order by ID desc",
				new object[] { "@audit", isAudit }, pageSize, pageIndex, ref recordCount);
		}

		public DataSet GetPositionListByID(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_PositionInfo where ID = @id", "@id", id);
		}

		/// <summary>Adds a position, pending audit; returns the rows added.</summary>
		public int InsertPositionInfo(DTOWeb_PositionInfo m)
		{
			// isAudit is always written as the literal '0', whatever the DTO holds, so every new
			// position starts pending. @ID from Args is not used in this statement.
			return DBHelper.ExecuteNonQuery("insert into Web_PositionInfo (CompanyName, PositionName, PersonCount, Age, Education, Domicile, " +
				"ForeignLanguage, CurrentAddress, Sex, JobType, Marriage, MonthlySalary, ReleaseDate, CloseDate, Linkman, LinkPhone, Email, " +
				"WorkTime, Demand, CompanyInfo, isAudit) values (@CompanyName, @PositionName, @PersonCount, @Age, @Education, @Domicile, " +
				"@ForeignLanguage, @CurrentAddress, @Sex, @JobType, @Marriage, @MonthlySalary, @ReleaseDate, @CloseDate, @Linkman, @LinkPhone, " +
				"@Email, @WorkTime, @Demand, @CompanyInfo, '0')", Args(m));
		}

		/// <summary>Saves a position (its audit state stays); returns the rows changed.</summary>
		public int UpdatePositionInfo(DTOWeb_PositionInfo m)
		{
			// isAudit is left out of the set list, so an edit never changes a position's audit
			// state; UpdatePostionInfoAudit is the method here that changes it.
			return DBHelper.ExecuteNonQuery("update Web_PositionInfo set CompanyName = @CompanyName, PositionName = @PositionName, " +
				"PersonCount = @PersonCount, Age = @Age, Education = @Education, Domicile = @Domicile, ForeignLanguage = @ForeignLanguage, " +
				"CurrentAddress = @CurrentAddress, Sex = @Sex, JobType = @JobType, Marriage = @Marriage, MonthlySalary = @MonthlySalary, " +
				"ReleaseDate = @ReleaseDate, CloseDate = @CloseDate, Linkman = @Linkman, LinkPhone = @LinkPhone, Email = @Email, " +
				"WorkTime = @WorkTime, Demand = @Demand, CompanyInfo = @CompanyInfo where ID = @ID", Args(m));
		}

		/// <summary>Sets the audit state (m.isAudit) of position m.ID; returns the rows changed.</summary>
		public int UpdatePostionInfoAudit(DTOWeb_PositionInfo m)
		{
			// Only m.isAudit and m.ID are read; every other field of m is ignored.
			return DBHelper.ExecuteNonQuery("update Web_PositionInfo set isAudit = @audit where ID = @id", "@audit", m.isAudit, "@id", m.ID);
		}

		public int DelPositionInfoByID(int id)
		{
			// Returns the number of rows deleted, which is 0 when no position has this ID.
			return DBHelper.ExecuteNonQuery("delete from Web_PositionInfo where ID = @id", "@id", id);
		}
	}
}

// Air quality reports, one per day (table Web_AirMass).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_AirMass
	{
		/// <summary>
		/// The select list shared by the single, all and paged reads. date_format turns titleDate
		/// into text such as "2024-03-05", so readers get a string, not a date. SelectBySortId
		/// hands it to DalPage.Query as the select part, so it must begin with "select" and hold no
		/// from clause.
		/// </summary>
		private const string Columns = "select AirMassID, date_format(titleDate, '%Y-%m-%d') as titleDate, API_grain, API_sulfurdioxide, API_nitrogen, " +
			"grade_grain, grade_sulfurdioxide, grade_nitrogen, assess, infectant, description, selColor, ryhlColor, ryhdColor";

		/// <summary>
		/// Name/value pairs in the alternating order DBHelper takes. Insert and Update share the
		/// same array. A new column must be added here, in both statements and in Columns.
		/// </summary>
		private static object[] Args(DTOWeb_AirMass dto)
		{
			return new object[] { "@AirMassID", dto.AirMassID, "@titleDate", dto.titleDate, "@API_grain", dto.API_grain,
				"@API_sulfurdioxide", dto.API_sulfurdioxide, "@API_nitrogen", dto.API_nitrogen, "@grade_grain", dto.grade_grain,
				"@grade_sulfurdioxide", dto.grade_sulfurdioxide, "@grade_nitrogen", dto.grade_nitrogen, "@assess", dto.assess,
				"@infectant", dto.infectant, "@description", dto.description, "@selColor", dto.selColor,
				"@ryhlColor", dto.ryhlColor, "@ryhdColor", dto.ryhdColor };
		}

		/// <summary>Adds a day's report; returns the rows added (1).</summary>
		public int Insert(DTOWeb_AirMass dto)
		{
			// AirMassID is left out of the column list, so the @AirMassID pair goes unused here.
			return DBHelper.ExecuteNonQuery("insert into Web_AirMass (titleDate, API_grain, API_sulfurdioxide, API_nitrogen, grade_grain, " +
				"grade_sulfurdioxide, grade_nitrogen, assess, infectant, description, selColor, ryhlColor, ryhdColor) values (@titleDate, " +
				"@API_grain, @API_sulfurdioxide, @API_nitrogen, @grade_grain, @grade_sulfurdioxide, @grade_nitrogen, @assess, @infectant, " +
				"@description, @selColor, @ryhlColor, @ryhdColor)", Args(dto));
		}

		/// <summary>Saves a report; returns the rows changed.</summary>
		public int Update(DTOWeb_AirMass dto)
		{
			// Rows are matched by AirMassID, so an id with no row changes nothing and returns 0.
			return DBHelper.ExecuteNonQuery("update Web_AirMass set titleDate = @titleDate, API_grain = @API_grain, " +
				"API_sulfurdioxide = @API_sulfurdioxide, API_nitrogen = @API_nitrogen, grade_grain = @grade_grain, " +
				"grade_sulfurdioxide = @grade_sulfurdioxide, grade_nitrogen = @grade_nitrogen, assess = @assess, infectant = @infectant, " +
				"description = @description, selColor = @selColor, ryhlColor = @ryhlColor, ryhdColor = @ryhdColor where AirMassID = @AirMassID", Args(dto));
		}

		public int DeleteAirMass(int airMassID)
		{
			// Returns the rows removed: 0 when no report has that id.
			return DBHelper.ExecuteNonQuery("delete from Web_AirMass where AirMassID = @id", "@id", airMassID);
		}

		public DataSet SelectAirMassByAirMassID(int airMassID)
		{
			return DBHelper.ExecuteDataSet(Columns + " from Web_AirMass where AirMassID = @id", "@id", airMassID);
		}

		/// <summary>All reports, the latest day first.</summary>
		public DataSet SelectAllAirMass()
		{
			// Reports of the same day fall back to AirMassID descending, so their order is fixed.
			return DBHelper.ExecuteDataSet(Columns + " from Web_AirMass order by Web_AirMass.titleDate desc, AirMassID desc");
		}

		/// <summary>Page pageIndex (from 1) of the reports, the latest day first.</summary>
		public DataSet SelectBySortId(int pageSize, int pageIndex)
		{
			// Receives the total by ref and is then dropped, so callers get only the rows.
			int count = 0;
			return DalPage.Query(Columns, "from Web_AirMass", "order by Web_AirMass.titleDate desc, AirMassID desc", new object[0], pageSize, pageIndex, ref count);
		}
	}
}

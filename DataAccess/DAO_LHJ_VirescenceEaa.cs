// Applications to the greening office (table LHJ_VirescenceEaa).
using System;
using System.Data;
using DataBase;
using DataCommon.LhjModel;

namespace DataAccess
{
	public partial class DAO_LHJ_VirescenceEaa
	{
		/// <summary>
		/// The column names, in this order and separated by ", ", also serve as parameter names:
		/// insert and update build their SQL from this string, so each name needs a matching
		/// @-prefixed entry in Args. VE_ID is left out, so the database assigns it on insert and
		/// update leaves it unchanged.
		/// </summary>
		private const string Columns = "NetAcceptId, Title, ProjName, Unit, LinkMan, Tel, Address, Proceeding, ProceedingAddress, Excuse, " +
			"FiatNumber, AcceptMan, AcceptTime, AcceptDate, RestoreContent, BusinessFlag";

		private static object[] Args(DTO_LHJ_VirescenceEaa dto)
		{
			return new object[] { "@VE_ID", dto.VE_ID, "@NetAcceptId", dto.NetAcceptId, "@Title", dto.Title, "@ProjName", dto.ProjName,
				"@Unit", dto.Unit, "@LinkMan", dto.LinkMan, "@Tel", dto.Tel, "@Address", dto.Address, "@Proceeding", dto.Proceeding,
				"@ProceedingAddress", dto.ProceedingAddress, "@Excuse", dto.Excuse, "@FiatNumber", dto.FiatNumber, "@AcceptMan", dto.AcceptMan,
				"@AcceptTime", dto.AcceptTime == DateTime.MinValue ? (object)null : dto.AcceptTime,
				"@AcceptDate", dto.AcceptDate == DateTime.MinValue ? (object)null : dto.AcceptDate,
				"@RestoreContent", dto.RestoreContent, "@BusinessFlag", dto.BusinessFlag };
		}

		/// <summary>Adds an application; returns the new VE_ID.</summary>
		public int InsertLHJ_VirescenceEaa(DTO_LHJ_VirescenceEaa dto)
		{
			// The leading "@" plus the Replace turn "NetAcceptId, Title, ..." into "@NetAcceptId,
			// @Title, ...", one parameter per column in the same order.
			return DBHelper.ExecuteInsert("insert into LHJ_VirescenceEaa (" + Columns + ") values (@" + Columns.Replace(", ", ", @") + ")", Args(dto));
		}

		/// <summary>Saves an application; returns the rows changed.</summary>
		public int UpdateLHJ_VirescenceEaa(DTO_LHJ_VirescenceEaa dto)
		{
			// Splitting on ',' leaves a leading space on every name except the first, hence the
			// Trim; " Title" becomes "Title = @Title".
			string[] cols = Columns.Split(',');
			for (int i = 0; i < cols.Length; i++)
				cols[i] = cols[i].Trim() + " = @" + cols[i].Trim();
			return DBHelper.ExecuteNonQuery("update LHJ_VirescenceEaa set " + String.Join(", ", cols) + " where VE_ID = @VE_ID", Args(dto));
		}

		public int DeleteLHJ_VirescenceEaa(string veId)
		{
			// A non-numeric veId throws FormatException before any delete runs.
			return DBHelper.ExecuteNonQuery("delete from LHJ_VirescenceEaa where VE_ID = @id", "@id", Convert.ToInt32(veId));
		}

		/// <summary>The applications imported under an on-line acceptance number.</summary>
		public DataSet GetLHJ_VirescenceEaaBynetAcceptId(string netAcceptId)
		{
			// NetAcceptId is matched as text and can return several rows.
			return DBHelper.ExecuteDataSet("select * from LHJ_VirescenceEaa where NetAcceptId = @id", "@id", netAcceptId);
		}

		/// <summary>One application; null when there is none.</summary>
		public DTO_LHJ_VirescenceEaa GetDTOLHJ_VirescenceEaaByID(string veId)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from LHJ_VirescenceEaa where VE_ID = @id", "@id", Convert.ToInt32(veId));
			// Returns null, not an empty object, when no row has this VE_ID.
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTO_LHJ_VirescenceEaa dto = new DTO_LHJ_VirescenceEaa();
			dto.VE_ID = Convert.ToInt32(row["VE_ID"]);
			dto.NetAcceptId = Convert.ToString(row["NetAcceptId"]);
			dto.Title = Convert.ToString(row["Title"]);
			dto.ProjName = Convert.ToString(row["ProjName"]);
			dto.Unit = Convert.ToString(row["Unit"]);
			dto.LinkMan = Convert.ToString(row["LinkMan"]);
			dto.Tel = Convert.ToString(row["Tel"]);
			dto.Address = Convert.ToString(row["Address"]);
			dto.Proceeding = Convert.ToString(row["Proceeding"]);
			dto.ProceedingAddress = Convert.ToString(row["ProceedingAddress"]);
			dto.Excuse = Convert.ToString(row["Excuse"]);
			dto.FiatNumber = Convert.ToString(row["FiatNumber"]);
			dto.AcceptMan = Convert.ToString(row["AcceptMan"]);
			// NULL dates become DateTime.MinValue, which Args turns back into NULL on save.
			dto.AcceptTime = row.IsNull("AcceptTime") ? DateTime.MinValue : Convert.ToDateTime(row["AcceptTime"]);
			dto.AcceptDate = row.IsNull("AcceptDate") ? DateTime.MinValue : Convert.ToDateTime(row["AcceptDate"]);
			dto.RestoreContent = Convert.ToString(row["RestoreContent"]);
			dto.BusinessFlag = Convert.ToString(row["BusinessFlag"]);
			return dto;
		}
	}
}

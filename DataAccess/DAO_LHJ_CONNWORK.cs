// On-line consultations (table LHJ_CONNWORK): read one, add one.
using System;
using System.Data;
using DataBase;
using DataCommon.LhjModel;

namespace DataAccess
{
	public partial class DAO_LHJ_CONNWORK
	{
		/// <summary>
		/// Loads one consultation by its ID and returns null when no row matches, so callers must
		/// check before use.
		/// </summary>
		public DTO_LHJ_CONNWORK GetDTOLHJ_CONNWORKByID(string id)
		{
			// The ID string is converted before the query runs: a non-numeric value throws
			// FormatException, while null becomes 0 and so finds no row.
			DataTable dt = DBHelper.ExecuteDataTable("select ID, Name, Tel, Address, Email, Title, Content, AddTime from LHJ_CONNWORK where ID = @id", "@id", Convert.ToInt32(id));
			if (dt.Rows.Count == 0)
				return null;
			DataRow r = dt.Rows[0];
			DTO_LHJ_CONNWORK dto = new DTO_LHJ_CONNWORK();
			dto.ID = Convert.ToInt32(r["ID"]);
			dto.Name = Convert.ToString(r["Name"]);
			dto.Tel = Convert.ToString(r["Tel"]);
			dto.Address = Convert.ToString(r["Address"]);
			dto.Email = Convert.ToString(r["Email"]);
			dto.Title = Convert.ToString(r["Title"]);
			dto.Content = Convert.ToString(r["Content"]);
			// A NULL AddTime becomes DateTime.MinValue instead of making Convert.ToDateTime fail.
			dto.AddTime = r.IsNull("AddTime") ? DateTime.MinValue : Convert.ToDateTime(r["AddTime"]);
			return dto;
		}

		/// <summary>Adds a consultation; returns its new ID.</summary>
		public int InsertLHJ_CONNWORK(DTO_LHJ_CONNWORK dto)
		{
			// AddTime comes from the database's now(), so dto.AddTime and dto.ID are ignored here.
			return DBHelper.ExecuteInsert("insert into LHJ_CONNWORK (Name, Tel, Address, Email, Title, Content, AddTime) values (@name, @tel, @addr, @mail, @title, @content, now())",
				"@name", dto.Name, "@tel", dto.Tel, "@addr", dto.Address, "@mail", dto.Email, "@title", dto.Title, "@content", dto.Content);
		}
	}
}

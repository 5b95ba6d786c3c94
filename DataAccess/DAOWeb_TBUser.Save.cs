// Members of DAOWeb_TBUser: one user as a DTO, add and save a user (table TB_USER).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TBUser
	{
		/// <summary>
		/// Builds the name/value pairs that InsertTBUser and UpdateUser both bind, so each
		/// statement gets the same array and simply ignores the names it does not use; the
		/// registration time passes through DalPage.Date before it is bound.
		/// </summary>
		private static object[] UserArgs(DTOWeb_TBUSER u)
		{
			return new object[] { "@US_ID", u.US_ID, "@UK_ID", u.UK_ID, "@US_UID", u.US_UID, "@US_PWD", u.US_PWD, "@US_NAME", u.US_NAME,
				"@US_NICKNAME", u.US_NICKNAME, "@US_SEX", u.US_SEX, "@US_TEL", u.US_TEL, "@US_ADDRESS", u.US_ADDRESS, "@US_ZIP", u.US_ZIP,
				"@US_EMAIL", u.US_EMAIL, "@US_CELLPHONENUMBER", u.US_CELLPHONENUMBER, "@US_QUESTION", u.US_QUESTION, "@US_ANSWER", u.US_ANSWER,
				"@US_ISOK", u.US_ISOK, "@US_REGTIME", DalPage.Date(u.US_REGTIME), "@US_ENTERPRISECODE", u.US_ENTERPRISECODE,
				"@US_CORPORATIONNAME", u.US_CORPORATIONNAME, "@US_CORPORATIONIDCARD", u.US_CORPORATIONIDCARD, "@US_ADGUID", u.US_ADGUID };
		}

		/// <summary>One user by US_ID, or null.</summary>
		public DTOWeb_TBUSER GetModel(string usId)
		{
			// usId is text and goes through Convert.ToInt32, so non-numeric text throws a
			// FormatException before any query runs.
			DataTable t = DBHelper.ExecuteDataTable("select * from TB_USER where US_ID = @id", "@id", Convert.ToInt32(usId));
			// No matching row gives null rather than an empty object, so callers must check the
			// result.
			if (t.Rows.Count == 0)
				return null;
			DataRow r = t.Rows[0];
			DTOWeb_TBUSER u = new DTOWeb_TBUSER();
			// US_ID and US_ISOK go through Convert, which throws on a DBNull value; the text
			// columns below use ToString, which turns a DBNull into an empty string.
			u.US_ID = Convert.ToInt32(r["US_ID"]);
			u.UK_ID = r["UK_ID"].ToString();
			u.US_UID = r["US_UID"].ToString();
			u.US_PWD = r["US_PWD"].ToString();
			u.US_NAME = r["US_NAME"].ToString();
			u.US_NICKNAME = r["US_NICKNAME"].ToString();
			u.US_SEX = r["US_SEX"].ToString();
			u.US_TEL = r["US_TEL"].ToString();
			u.US_ADDRESS = r["US_ADDRESS"].ToString();
			u.US_ZIP = r["US_ZIP"].ToString();
			u.US_EMAIL = r["US_EMAIL"].ToString();
			u.US_CELLPHONENUMBER = r["US_CELLPHONENUMBER"].ToString();
			u.US_QUESTION = r["US_QUESTION"].ToString();
			u.US_ANSWER = r["US_ANSWER"].ToString();
			u.US_ISOK = Convert.ToDecimal(r["US_ISOK"]);
			// The registration time is kept as the text of the row's value, so its format follows
			// the column type and the current culture.
			u.US_REGTIME = r["US_REGTIME"].ToString();
			u.US_ENTERPRISECODE = r["US_ENTERPRISECODE"].ToString();
			u.US_CORPORATIONNAME = r["US_CORPORATIONNAME"].ToString();
			u.US_CORPORATIONIDCARD = r["US_CORPORATIONIDCARD"].ToString();
			u.US_ADGUID = r["US_ADGUID"].ToString();
			return u;
		}

		/// <summary>Adds a user; returns the rows added.</summary>
		public int InsertTBUser(DTOWeb_TBUSER u)
		{
			// US_ID is left out of the column list, so the table assigns it; the result is the
			// count of rows added, not the new id.
			return DBHelper.ExecuteNonQuery("insert into TB_USER (UK_ID, US_UID, US_PWD, US_NAME, US_NICKNAME, US_SEX, US_TEL, US_ADDRESS, US_ZIP, " +
				"US_EMAIL, US_CELLPHONENUMBER, US_QUESTION, US_ANSWER, US_ISOK, US_REGTIME, US_ENTERPRISECODE, US_CORPORATIONNAME, US_CORPORATIONIDCARD, US_ADGUID) " +
				"values (@UK_ID, @US_UID, @US_PWD, @US_NAME, @US_NICKNAME, @US_SEX, @US_TEL, @US_ADDRESS, @US_ZIP, @US_EMAIL, @US_CELLPHONENUMBER, " +
				"@US_QUESTION, @US_ANSWER, @US_ISOK, @US_REGTIME, @US_ENTERPRISECODE, @US_CORPORATIONNAME, @US_CORPORATIONIDCARD, @US_ADGUID)", UserArgs(u));
		}

		/// <summary>Saves a user (the registration time and GUID stay); returns the rows changed.</summary>
		public int UpdateUser(DTOWeb_TBUSER u)
		{
			// The user is matched by @US_ID, so the result is 0 when no user has that id;
			// US_REGTIME and US_ADGUID are not in the set list, so their bound values go unused
			// here.
			return DBHelper.ExecuteNonQuery("update TB_USER set UK_ID = @UK_ID, US_UID = @US_UID, US_PWD = @US_PWD, US_NAME = @US_NAME, " +
				"US_NICKNAME = @US_NICKNAME, US_SEX = @US_SEX, US_TEL = @US_TEL, US_ADDRESS = @US_ADDRESS, US_ZIP = @US_ZIP, US_EMAIL = @US_EMAIL, " +
				"US_CELLPHONENUMBER = @US_CELLPHONENUMBER, US_QUESTION = @US_QUESTION, US_ANSWER = @US_ANSWER, US_ISOK = @US_ISOK, " +
				"US_ENTERPRISECODE = @US_ENTERPRISECODE, US_CORPORATIONNAME = @US_CORPORATIONNAME, US_CORPORATIONIDCARD = @US_CORPORATIONIDCARD " +
				"where US_ID = @US_ID", UserArgs(u));
		}
	}
}

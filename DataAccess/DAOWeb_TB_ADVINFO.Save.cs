// Members of DAOWeb_TB_ADVINFO: adding and saving advertisements (table TB_ADVINFO).
using System;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_ADVINFO
	{
		/// <summary>
		/// Name/value pairs for both statements. An unset AI_DATE (DateTime.MinValue) becomes the
		/// current time, so a new advertisement is dated at the moment it is inserted.
		/// </summary>
		private static object[] AdvArgs(DTOWeb_TB_ADVINFO dto)
		{
			return new object[] { "@AI_ID", dto.AI_ID, "@AI_NAME", dto.AI_NAME, "@AI_TYPE", dto.AI_TYPE, "@AI_POSITION", dto.AI_POSITION,
				"@AI_START_TIME", dto.AI_START_TIME, "@AI_END_TIME", dto.AI_END_TIME, "@AI_MEMO", dto.AI_MEMO, "@AI_SCRIPT", dto.AI_SCRIPT,
				"@AI_ISLINK", dto.AI_ISLINK, "@AI_URLLINK", dto.AI_URLLINK, "@AI_PRI", dto.AI_PRI, "@AI_ISOK", dto.AI_ISOK,
				"@AI_FILENAME", dto.AI_FILENAME, "@AI_FILEPATH", dto.AI_FILEPATH,
				"@AI_DATE", dto.AI_DATE == DateTime.MinValue ? DateTime.Now : dto.AI_DATE };
		}

		/// <summary>Adds an advertisement; returns the new AI_ID.</summary>
		public int InsertAdvInfo(DTOWeb_TB_ADVINFO dto)
		{
			// Both lists run in the same order and leave out AI_ID. @AI_DATE carries the date that
			// AdvArgs chose.
			return DBHelper.ExecuteInsert("insert into TB_ADVINFO (AI_NAME, AI_TYPE, AI_POSITION, AI_START_TIME, AI_END_TIME, AI_MEMO, AI_SCRIPT, " +
				"AI_ISLINK, AI_URLLINK, AI_PRI, AI_ISOK, AI_FILENAME, AI_FILEPATH, AI_DATE) values (@AI_NAME, @AI_TYPE, @AI_POSITION, " +
				"@AI_START_TIME, @AI_END_TIME, @AI_MEMO, @AI_SCRIPT, @AI_ISLINK, @AI_URLLINK, @AI_PRI, @AI_ISOK, @AI_FILENAME, @AI_FILEPATH, @AI_DATE)",
				AdvArgs(dto));
		}

		/// <summary>Saves an advertisement (AI_DATE is kept); returns the rows changed.</summary>
		public int UpDateAdvInfo(DTOWeb_TB_ADVINFO dto)
		{
			// The set list names no AI_DATE, so the current time AdvArgs may put in @AI_DATE never
			// reaches the row, and editing an advertisement never changes its date.
			return DBHelper.ExecuteNonQuery("update TB_ADVINFO set AI_NAME = @AI_NAME, AI_TYPE = @AI_TYPE, AI_POSITION = @AI_POSITION, " +
				"AI_START_TIME = @AI_START_TIME, AI_END_TIME = @AI_END_TIME, AI_MEMO = @AI_MEMO, AI_SCRIPT = @AI_SCRIPT, AI_ISLINK = @AI_ISLINK, " +
				"AI_URLLINK = @AI_URLLINK, AI_PRI = @AI_PRI, AI_ISOK = @AI_ISOK, AI_FILENAME = @AI_FILENAME, AI_FILEPATH = @AI_FILEPATH " +
				"where AI_ID = @AI_ID", AdvArgs(dto));
		}
	}
}

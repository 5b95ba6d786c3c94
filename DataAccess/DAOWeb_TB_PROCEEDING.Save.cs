// Members of DAOWeb_TB_PROCEEDING: add and edit a proceeding, save its place in the list.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_PROCEEDING
	{
		/// <summary>Stores a new proceeding; the DataSet holds one row whose first column is the new PR_ID.</summary>
		public DataSet insertTB_PROCEEDING(DTOWeb_TB_PROCEEDING dto)
		{
			// Both statements run in one command, so LAST_INSERT_ID() gives the id made by this
			// insert on the same connection; ProcArgs supplies every value, and PR_ID is left to
			// the database.
			return DBHelper.ExecuteDataSet("insert into TB_PROCEEDING (PR_NAME, PR_TIME, PR_TIMELIMIT, UK_ID, SW_ID, DT_ID, DT_NAME, DT_IDEXT, PR_LANGUAGE, PR_JQGZ, " +
				"PR_PROKIND, PR_ISACCEPT, PR_ISSCHEDULE, PR_URL, PR_APID, PR_WORKONLINE_URL, PR_STATESEARCH_URL, PR_BROWSENUM, PR_ISPUBLIC, PR_SEQUENCE, " +
				"DT_CONTENT, PR_SUMMARIZE, PR_NOTICE) values (@name, @time, @limit, @uk, @sw, @dt, @dtname, @dtext, @lang, @jqgz, @kind, @accept, @schedule, " +
				"@url, @apid, @online, @state, @browse, @public, @seq, @content, @summarize, @notice); select LAST_INSERT_ID() as PR_ID",
				ProcArgs(dto));
		}

		/// <summary>Saves every field of the proceeding PR_ID; returns the rows matched.</summary>
		public int UpdateTB_PROCEEDING(DTOWeb_TB_PROCEEDING dto)
		{
			// ProcArgs gives 23 name/value pairs (46 items); @id and PR_ID are added after them,
			// 48 items in all.
			object[] args = ProcArgs(dto);
			object[] all = new object[args.Length + 2];
			args.CopyTo(all, 0);
			all[args.Length] = "@id";
			all[args.Length + 1] = dto.PR_ID;
			// All 23 columns are overwritten, so a field left unset in the DTO is written as it
			// stands; only PR_ID chooses the row.
			return DBHelper.ExecuteNonQuery("update TB_PROCEEDING set PR_NAME=@name, PR_TIME=@time, PR_TIMELIMIT=@limit, UK_ID=@uk, SW_ID=@sw, DT_ID=@dt, " +
				"DT_NAME=@dtname, DT_IDEXT=@dtext, PR_LANGUAGE=@lang, PR_JQGZ=@jqgz, PR_PROKIND=@kind, PR_ISACCEPT=@accept, PR_ISSCHEDULE=@schedule, " +
				"PR_URL=@url, PR_APID=@apid, PR_WORKONLINE_URL=@online, PR_STATESEARCH_URL=@state, PR_BROWSENUM=@browse, PR_ISPUBLIC=@public, " +
				"PR_SEQUENCE=@seq, DT_CONTENT=@content, PR_SUMMARIZE=@summarize, PR_NOTICE=@notice where PR_ID=@id", all);
		}

		/// <summary>
		/// Changes only PR_SEQUENCE, the first sort key of the proceeding lists, and leaves every
		/// other field as it is.
		/// </summary>
		public int UpdateProcSequence(DTOWeb_TB_PROCEEDING dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_PROCEEDING set PR_SEQUENCE=@seq where PR_ID=@id", "@seq", dto.PR_SEQUENCE, "@id", dto.PR_ID);
		}

		/// <summary>
		/// Shared by insert and update, so the names here must match the placeholders in both SQL
		/// texts; a new column needs adding here and in both statements.
		/// </summary>
		private static object[] ProcArgs(DTOWeb_TB_PROCEEDING dto)
		{
			return new object[] {
				"@name", dto.PR_NAME, "@time", dto.PR_TIME, "@limit", dto.PR_TIMELIMIT, "@uk", dto.UK_ID, "@sw", dto.SW_ID,
				"@dt", dto.DT_ID, "@dtname", dto.DT_NAME, "@dtext", dto.DT_IDEXT, "@lang", dto.PR_LANGUAGE, "@jqgz", dto.PR_JQGZ,
				"@kind", dto.PR_PROKIND, "@accept", dto.PR_ISACCEPT, "@schedule", dto.PR_ISSCHEDULE, "@url", dto.PR_URL, "@apid", dto.PR_APID,
				"@online", dto.PR_WORKONLINE_URL, "@state", dto.PR_STATESEARCH_URL, "@browse", dto.PR_BROWSENUM, "@public", dto.PR_ISPUBLIC,
				"@seq", dto.PR_SEQUENCE, "@content", dto.DT_CONTENT, "@summarize", dto.PR_SUMMARIZE, "@notice", dto.PR_NOTICE };
		}
	}
}

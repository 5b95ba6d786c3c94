// Letters sent to the interactive mailboxes (table TB_CONNWORK): the admin list with its filter, one letter, reply, delete.
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_CONNWORK
	{
		/// <summary>One page of the letters that match the search, newest first; fills search.RecordCount
		/// when search.IsGetRecordCount is set. pageIndex is one-based.</summary>
		public DataSet SelectViewByAdmin(int pageSize, int pageIndex, SearchConnwork search)
		{
			// args holds name and value in turn ("@cp", value, ...), the form DBHelper takes. The
			// same array feeds both the count and the page query, so each condition added to where
			// must add its pair here.
			ArrayList args = new ArrayList();
			string where = " where 1=1";
			if (search.CP_ID != null && search.CP_ID != "")
			{
				where += " and CP_ID=@cp";
				args.Add("@cp"); args.Add(search.CP_ID);
			}
			if (search.WD_ID != null && search.WD_ID != "")
			{
				where += " and WD_ID=@wd";
				args.Add("@wd"); args.Add(search.WD_ID);
			}
			if (search.MailSortCode != null && search.MailSortCode != "")
			{
				where += " and MailSortCode=@sort";
				args.Add("@sort"); args.Add(search.MailSortCode);
			}
			// A negative CW_STATUS means any status. Zero or above filters on that exact value.
			if (search.CW_STATUS >= 0)
			{
				where += " and CW_STATUS=@status";
				args.Add("@status"); args.Add(search.CW_STATUS);
			}
			if (search.CW_SUBJECT != null && search.CW_SUBJECT != "")
			{
				where += " and CW_SUBJECT like @subject";
				args.Add("@subject"); args.Add("%" + search.CW_SUBJECT + "%");
			}
			if (search.CW_APPLYINGNAME != null && search.CW_APPLYINGNAME != "")
			{
				where += " and CW_APPLYINGNAME like @name";
				args.Add("@name"); args.Add("%" + search.CW_APPLYINGNAME + "%");
			}
			DateTime d;
			// A BeginDate that does not parse is skipped and leaves that side of the range open.
			// Only the day part is kept, so the bound starts at midnight.
			if (search.CW_APPLYTIME != null && DateTime.TryParse(search.CW_APPLYTIME.BeginDate, out d))
			{
				where += " and CW_APPLYTIME>=@begin";
				args.Add("@begin"); args.Add(d.Date);
			}
			// The end bound is exclusive at midnight of the next day, so the whole end day is
			// included. An EndDate on day D gives CW_APPLYTIME < D+1 at 00:00.
			if (search.CW_APPLYTIME != null && DateTime.TryParse(search.CW_APPLYTIME.EndDate, out d))
			{
				where += " and CW_APPLYTIME<@end";
				args.Add("@end"); args.Add(d.Date.AddDays(1));
			}
			// commonWorkIDs is a comma list of DT_ID values. A list of only commas and spaces adds
			// no filter.
			if (search.commonWorkIDs != null && search.commonWorkIDs.Trim(',', ' ') != "")
			{
				string[] ids = search.commonWorkIDs.Split(',');
				string list = "";
				// Each non-empty id gets a parameter named by its position, and blanks are
				// skipped. For example, "5,,7" gives "@dt0,@dt2" with values "5" and "7".
				for (int i = 0; i < ids.Length; i++)
				{
					if (ids[i].Trim() == "")
						continue;
					list += (list == "" ? "" : ",") + "@dt" + i;
					args.Add("@dt" + i); args.Add(ids[i].Trim());
				}
				where += " and DT_ID in (" + list + ")";
			}
			object[] p = args.ToArray();
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_CONNWORK" + where, p));
			// A page below 1 is treated as 1, so the offset is never negative. For example,
			// pageSize 10 and pageIndex 3 give offset 20.
			if (pageIndex < 1)
				pageIndex = 1;
			// pageArgs copies the filter pairs and appends the paging pairs, so p stays as the
			// count query used it.
			ArrayList pageArgs = new ArrayList(p);
			pageArgs.Add("@offset"); pageArgs.Add((pageIndex - 1) * pageSize);
			pageArgs.Add("@size"); pageArgs.Add(pageSize);
			return DBHelper.ExecuteDataSet("select * from TB_CONNWORK" + where + " order by CW_APPLYTIME desc, CW_ID desc limit @offset, @size", pageArgs.ToArray());
		}

		/// <summary>One letter; null when there is none.</summary>
		public DTOWeb_TB_CONNWORK GetModel(int id)
		{
			DataTable dt = DBHelper.ExecuteDataTable("select * from TB_CONNWORK where CW_ID=@id", "@id", id);
			if (dt.Rows.Count == 0)
				return null;
			DataRow r = dt.Rows[0];
			DTOWeb_TB_CONNWORK dto = new DTOWeb_TB_CONNWORK();
			dto.CW_ID = Convert.ToInt32(r["CW_ID"]);
			dto.CP_ID = Str(r["CP_ID"]);
			dto.WD_ID = Str(r["WD_ID"]);
			dto.US_ID = Str(r["US_ID"]);
			dto.CW_SUBJECT = Str(r["CW_SUBJECT"]);
			dto.CW_CONTENT = Str(r["CW_CONTENT"]);
			dto.CW_APPLYINGNAME = Str(r["CW_APPLYINGNAME"]);
			dto.CW_APPLYINGDEPT = Str(r["CW_APPLYINGDEPT"]);
			dto.CW_EMAIL = Str(r["CW_EMAIL"]);
			dto.CW_TELCODE = Str(r["CW_TELCODE"]);
			if (r["CW_APPLYTIME"] != DBNull.Value)
				dto.CW_APPLYTIME = Convert.ToDateTime(r["CW_APPLYTIME"]);
			if (r["CW_FINISHTIME"] != DBNull.Value)
				dto.CW_FINISHTIME = Convert.ToDateTime(r["CW_FINISHTIME"]);
			// CW_STATUS is read as a decimal, and a null status becomes 0.
			dto.CW_STATUS = r["CW_STATUS"] == DBNull.Value ? 0 : Convert.ToDecimal(r["CW_STATUS"]);
			dto.CW_ISOVERTIME = Str(r["CW_ISOVERTIME"]);
			dto.CW_FEEDBACK = Str(r["CW_FEEDBACK"]);
			return dto;
		}

		/// <summary>Saves the reply, the handling fields and the status of a letter; returns the rows changed (1 = done).</summary>
		public int Update(DTOWeb_TB_CONNWORK dto)
		{
			// CP_ID, WD_ID, US_ID and CW_APPLYTIME are not in the set list and keep their stored
			// values.
			return DBHelper.ExecuteNonQuery("update TB_CONNWORK set CW_SUBJECT=@subject, CW_CONTENT=@content, CW_APPLYINGNAME=@name, CW_APPLYINGDEPT=@dept, CW_EMAIL=@email, CW_TELCODE=@tel, CW_FINISHTIME=@finish, CW_STATUS=@status, CW_ISOVERTIME=@over, CW_FEEDBACK=@feedback where CW_ID=@id",
				"@subject", dto.CW_SUBJECT, "@content", dto.CW_CONTENT, "@name", dto.CW_APPLYINGNAME, "@dept", dto.CW_APPLYINGDEPT,
				"@email", dto.CW_EMAIL, "@tel", dto.CW_TELCODE, "@finish", dto.CW_FINISHTIME == DateTime.MinValue ? (object)null : dto.CW_FINISHTIME,
				"@status", dto.CW_STATUS, "@over", dto.CW_ISOVERTIME, "@feedback", dto.CW_FEEDBACK, "@id", dto.CW_ID);
		}

		/// <summary>Deletes one letter; returns the rows deleted (1 = done).</summary>
		public int Delete(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_CONNWORK where CW_ID=@id", "@id", id);
		}

		/// <summary>
		/// Str turns database nulls into empty strings, so GetModel fills its string fields with ""
		/// instead of DBNull text.
		/// </summary>
		private static string Str(object o)
		{
			return o == DBNull.Value ? "" : o.ToString();
		}
	}
}

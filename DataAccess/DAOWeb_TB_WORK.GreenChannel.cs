// Members of DAOWeb_TB_WORK for the green channel: one application as a DTO, its status update, the paged list, search and Excel export.
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_WORK
	{
		/// <summary>
		/// Null PR_ID becomes 0, null dates become DateTime.MinValue, and other DBNull columns
		/// become "" through ToString. UpdateStatuesTB_WORK writes MinValue back as null, so empty
		/// dates stay empty when a model is read, edited and saved.
		/// </summary>
		public DTOWeb_TB_WORK GetModel(int WO_ID)
		{
			DataTable dt = DBHelper.ExecuteDataTable("select * from TB_WORK where WO_ID=@WO_ID", "@WO_ID", WO_ID);
			// An unknown WO_ID throws, so callers never get a null model.
			if (dt.Rows.Count == 0)
				throw new Exception("该申请不存在");
			DataRow r = dt.Rows[0];
			DTOWeb_TB_WORK m = new DTOWeb_TB_WORK();
			m.WO_ID = Convert.ToInt32(r["WO_ID"]);
			m.PR_ID = r.IsNull("PR_ID") ? 0 : Convert.ToInt32(r["PR_ID"]);
			m.US_ID = r["US_ID"].ToString();
			m.WO_PROJECTNAME = r["WO_PROJECTNAME"].ToString();
			m.WO_APPLYPEOPLE = r["WO_APPLYPEOPLE"].ToString();
			m.WO_CONTACTPEOPLE = r["WO_CONTACTPEOPLE"].ToString();
			m.WO_ADDRESS = r["WO_ADDRESS"].ToString();
			m.WO_POSTCODE = r["WO_POSTCODE"].ToString();
			m.WO_TEL = r["WO_TEL"].ToString();
			m.WO_IDCARD = r["WO_IDCARD"].ToString();
			m.WO_APPERTAIN = r["WO_APPERTAIN"].ToString();
			m.WO_APPLYTIME = r.IsNull("WO_APPLYTIME") ? DateTime.MinValue : Convert.ToDateTime(r["WO_APPLYTIME"]);
			m.WO_STATUS = r["WO_STATUS"].ToString();
			m.WO_ISFINISH = r["WO_ISFINISH"].ToString();
			m.WO_ISSEE = r["WO_ISSEE"].ToString();
			m.WO_SEETIME = r["WO_SEETIME"].ToString();
			m.WO_SIGNEDTIME = r.IsNull("WO_SIGNEDTIME") ? DateTime.MinValue : Convert.ToDateTime(r["WO_SIGNEDTIME"]);
			m.WO_FINISHTIME = r.IsNull("WO_FINISHTIME") ? DateTime.MinValue : Convert.ToDateTime(r["WO_FINISHTIME"]);
			m.WO_OPINION = r["WO_OPINION"].ToString();
			return m;
		}

		/// <summary>Saves the handling of an application (status, seen, signed, finished, opinion); returns the rows changed.</summary>
		public int UpdateStatuesTB_WORK(DTOWeb_TB_WORK work)
		{
			// A time still equal to DateTime.MinValue is sent as null, not as a real date. The
			// result is 0 when no row has WO_ID.
			return DBHelper.ExecuteNonQuery("update TB_WORK set WO_STATUS=@WO_STATUS,WO_ISFINISH=@WO_ISFINISH,WO_ISSEE=@WO_ISSEE,"
				+ "WO_SEETIME=@WO_SEETIME,WO_SIGNEDTIME=@WO_SIGNEDTIME,WO_FINISHTIME=@WO_FINISHTIME,WO_OPINION=@WO_OPINION where WO_ID=@WO_ID",
				"@WO_STATUS", work.WO_STATUS, "@WO_ISFINISH", work.WO_ISFINISH, "@WO_ISSEE", work.WO_ISSEE, "@WO_SEETIME", work.WO_SEETIME,
				"@WO_SIGNEDTIME", work.WO_SIGNEDTIME == DateTime.MinValue ? (object)null : work.WO_SIGNEDTIME,
				"@WO_FINISHTIME", work.WO_FINISHTIME == DateTime.MinValue ? (object)null : work.WO_FINISHTIME,
				"@WO_OPINION", work.WO_OPINION, "@WO_ID", work.WO_ID);
		}

		/// <summary>Conditions of the green channel lists: department and proceeding, applicant, application dates, status.</summary>
		private static string GreenWhere(SearchGreenchannl search, ArrayList p)
		{
			// "1=1" lets each condition be appended with " and" whether or not an earlier one was
			// added.
			string where = " where 1=1";
			if (search.DT_ID != null && search.DT_ID != "")
			{
				where += " and p.DT_ID=@DT_ID";
				// p is a flat list of name, value, name, value… that the caller passes to DBHelper
				// as p.ToArray(), so each name must be followed at once by its value.
				p.Add("@DT_ID"); p.Add(search.DT_ID);
			}
			if (search.PR_ID != null && search.PR_ID != "")
			{
				where += " and w.PR_ID=@PR_ID";
				p.Add("@PR_ID"); p.Add(search.PR_ID);
			}
			if (search.WO_APPLYPEOPLE != null && search.WO_APPLYPEOPLE != "")
			{
				where += " and w.WO_APPLYPEOPLE like @WO_APPLYPEOPLE";
				// The applicant is matched as a substring: a search for "张" becomes the pattern
				// "%张%".
				p.Add("@WO_APPLYPEOPLE"); p.Add("%" + search.WO_APPLYPEOPLE + "%");
			}
			DateTime d;
			// A date that does not parse is skipped rather than raising an error. The time of day
			// is dropped, so the range starts at midnight.
			if (search.APPLYTIME != null && DateTime.TryParse(search.APPLYTIME, out d))
			{
				where += " and w.WO_APPLYTIME>=@APPLYTIME";
				p.Add("@APPLYTIME"); p.Add(d.Date);
			}
			if (search.FINISHTIME != null && DateTime.TryParse(search.FINISHTIME, out d))
			{
				where += " and w.WO_APPLYTIME<@FINISHTIME";
				// The upper bound is exclusive and moved to the next midnight. For example,
				// FINISHTIME of day D at 15:30 becomes day D+1 at 00:00, so every application of
				// day D is kept.
				p.Add("@FINISHTIME"); p.Add(d.Date.AddDays(1));
			}
			if (search.WO_STATUS != null && search.WO_STATUS != "")
			{
				where += " and w.WO_STATUS=@WO_STATUS";
				p.Add("@WO_STATUS"); p.Add(search.WO_STATUS);
			}
			return where;
		}

		/// <summary>
		/// The left join keeps applications without a proceeding. Once a DT_ID filter is set, they
		/// drop out, because p.DT_ID is null for them.
		/// </summary>
		private const string GreenFrom = " from TB_WORK w left join TB_PROCEEDING p on p.PR_ID=w.PR_ID";

		/// <summary>One page of applications, newest first, with the proceeding (PR_NAME) and department (DT_NAME); sets search.RecordCount when asked.</summary>
		public DataSet SelectViewPage(SearchGreenchannl search)
		{
			ArrayList p = new ArrayList();
			string where = GreenWhere(search, p);
			// The count uses the same filter and parameters as the list, so RecordCount matches
			// it. It runs before DalPage.Limit is applied to sql and given p.
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*)" + GreenFrom + where, p.ToArray()));
			// WO_ID desc breaks ties between equal apply times, which keeps the page order stable.
			string sql = "select w.WO_ID, w.PR_ID, w.WO_PROJECTNAME, w.WO_APPLYPEOPLE, w.WO_APPLYTIME, w.WO_STATUS, w.WO_ISSEE, w.WO_ISFINISH, "
				+ "w.WO_FINISHTIME, p.PR_NAME, p.DT_NAME" + GreenFrom + where + " order by w.WO_APPLYTIME desc, w.WO_ID desc";
			if (search.IsPagination)
				sql = DalPage.Limit(sql, p, search.CurrentPage, search.PageSize);
			return DBHelper.ExecuteDataSet(sql, p.ToArray());
		}

		/// <summary>Every application the list shows, with headed columns, for the Excel export.</summary>
		public DataSet GetAllDsFromExcel(SearchGreenchannl search)
		{
			ArrayList p = new ArrayList();
			// This where also carries the FROM clause, and no paging is applied, so the export
			// holds every matching row.
			string where = GreenFrom + GreenWhere(search, p);
			return DBHelper.ExecuteDataSet("select w.WO_ID as 编号, p.PR_NAME as 事项, p.DT_NAME as 部门, w.WO_PROJECTNAME as 项目名称, "
				+ "w.WO_APPLYPEOPLE as 申请人, w.WO_CONTACTPEOPLE as 联系人, w.WO_TEL as 电话, w.WO_ADDRESS as 地址, w.WO_APPLYTIME as 申请时间, "
				+ "case w.WO_STATUS when '0' then '未签收' when '1' then '已签收' when '2' then '已处理' when '3' then '已退件' else '未知' end as 状态, "
				+ "w.WO_FINISHTIME as 办结时间" + where + " order by w.WO_APPLYTIME desc, w.WO_ID desc", p.ToArray());
		}

		/// <summary>The proceedings that have applications (of department DT_ID when set): pr_id, pr_name.</summary>
		public DataSet GetProcNameFromTB_WORK(SearchGreenchannl search)
		{
			ArrayList p = new ArrayList();
			string where = " where 1=1";
			if (search.DT_ID != null && search.DT_ID != "")
			{
				where += " and p.DT_ID=@DT_ID";
				p.Add("@DT_ID"); p.Add(search.DT_ID);
			}
			// The inner join and distinct give one row per proceeding that has at least one
			// application. Only the department filter applies.
			return DBHelper.ExecuteDataSet("select distinct p.PR_ID as pr_id, p.PR_NAME as pr_name from TB_WORK w inner join TB_PROCEEDING p on p.PR_ID=w.PR_ID"
				+ where + " order by p.PR_NAME", p.ToArray());
		}
	}
}

// Administrative proceedings (table TB_PROCEEDING): lists, search, statistics per department, delete.
using System;
using System.Data;
using DataBase;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_PROCEEDING
	{
		/// <summary>One proceeding (every column of TB_PROCEEDING).</summary>
		public DataSet GetProcByPR_IDFromprocTable(string prId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_PROCEEDING where PR_ID = @id", "@id", Convert.ToInt32(prId));
		}

		/// <summary>Deletes a proceeding; returns the rows deleted.</summary>
		public int DeleteTB_PROCEEDING(int prId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_PROCEEDING where PR_ID = @id", "@id", prId);
		}

		private static DalWhere SearchWhere(SearchProceeding search)
		{
			DalWhere where = new DalWhere();
			where.Add("p.DT_ID = @dt", "@dt", search.DT_ID);
			where.Add("p.PR_NAME like @name", "@name", search.PR_NAME == null || search.PR_NAME.Trim() == "" ? null : "%" + search.PR_NAME.Trim() + "%");
			where.Add("p.SW_ID = @sw", "@sw", search.SW_ID);
			where.Add("p.PR_ID in (select cp.PR_ID from TB_COMMONPROCEED cp where find_in_set(cp.CW_ID, replace(@cw, ';', ',')))", "@cw", search.CW_ID);	// CW_ID: "61;63;" = any of them
			where.Add("p.PR_ISPUBLIC = @pub", "@pub", search.PR_ISPUBLIC);
			where.Add("p.PR_ISSCHEDULE = @sch", "@sch", search.PR_ISSCHEDULE);
			where.Add("p.PR_JQGZ = @jq", "@jq", search.PR_JQGZ);
			return where;
		}

		/// <summary>The proceedings matching the search, a page at a time when IsPagination is set; fills RecordCount when IsGetRecordCount is set.</summary>
		public DataSet SelectViewPage(SearchProceeding search)
		{
			DalWhere where = SearchWhere(search);
			string from = "from TB_PROCEEDING p left join TB_SORTWORK s on s.SW_ID = p.SW_ID" + where.Sql;
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) " + from, where.Args()));
			string sql = "select p.*, s.SW_NAME " + from + " order by p.PR_SEQUENCE, p.PR_ID desc";
			if (!search.IsPagination)
				return DBHelper.ExecuteDataSet(sql, where.Args());
			int size = search.PageSize > 0 ? search.PageSize : 10;
			int page = search.CurrentPage > 0 ? search.CurrentPage : 1;
			return DBHelper.ExecuteDataSet(sql + " limit @offset, @size", where.Args("@offset", (page - 1) * size, "@size", size));
		}

		/// <summary>The proceedings of a department and/or name, for choosing one (name, pr_id).</summary>
		public DataSet GetProcDsByModel(SearchProceeding search)
		{
			DalWhere where = SearchWhere(search);
			return DBHelper.ExecuteDataSet("select p.PR_NAME as name, p.PR_ID as pr_id from TB_PROCEEDING p" + where.Sql +
				" order by p.PR_SEQUENCE, p.PR_ID", where.Args());
		}

		/// <summary>Every proceeding with its department and sort, for the printable / Excel list.</summary>
		public DataSet GetAllProcDsExcel()
		{
			return DBHelper.ExecuteDataSet("select p.PR_ID, p.PR_NAME, p.DT_NAME, s.SW_NAME, p.PR_TIMELIMIT, p.PR_TIME, p.PR_PROKIND, " +
				"p.PR_ISACCEPT, p.PR_ISSCHEDULE, p.PR_ISPUBLIC, p.PR_URL from TB_PROCEEDING p left join TB_SORTWORK s on s.SW_ID = p.SW_ID " +
				"order by p.DT_ID, p.PR_SEQUENCE, p.PR_ID");
		}

		/// <summary>
		/// One figure of a department's proceedings, chosen by the name of the label that shows it:
		/// procCount, attchCount, DT_CONTENTCount, PR_SUMMARIZECount, PE_ISCOMMONCount, PR_ISSCHEDULECount, PROCEEDLAWCount.
		/// </summary>
		public string GetCountByModel(string dtId, string model)
		{
			string sql;
			switch (model)
			{
				case "procCount":
					sql = "select count(*) from TB_PROCEEDING where DT_ID = @dt";
					break;
				case "attchCount":
					sql = "select count(*) from TB_PROCEEDINGATTACH a inner join TB_PROCEEDING p on p.PR_ID = a.PR_ID where p.DT_ID = @dt";
					break;
				case "DT_CONTENTCount":
					sql = "select count(*) from TB_PROCEEDING where DT_ID = @dt and DT_CONTENT is not null and DT_CONTENT <> ''";
					break;
				case "PR_SUMMARIZECount":
					sql = "select count(*) from TB_PROCEEDING where DT_ID = @dt and PR_SUMMARIZE is not null and PR_SUMMARIZE <> ''";
					break;
				case "PE_ISCOMMONCount":
					sql = "select count(*) from TB_PROCEEDING where DT_ID = @dt and PR_ID in (select PR_ID from TB_PROCEEDINGEX where PE_ISCOMMON = 1)";
					break;
				case "PR_ISSCHEDULECount":
					sql = "select count(*) from TB_PROCEEDING where DT_ID = @dt and PR_ISSCHEDULE = '1'";
					break;
				case "PROCEEDLAWCount":
					sql = "select count(*) from TB_PROCEEDLAW l inner join TB_PROCEEDING p on p.PR_ID = l.PR_ID where p.DT_ID = @dt";
					break;
				default:
					throw new ArgumentException("unknown count: " + model);
			}
			return Convert.ToString(DBHelper.ExecuteScalar(sql, "@dt", dtId));
		}
	}
}

// DAO of table TB_ACCEPTPROCTYPE: types of the proceedings accepted at acceptance points.
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_ACCEPTPROCTYPE
	{
		private static object[] Values(DTOWeb_TB_ACCEPTPROCTYPE m)
		{
			return new object[] { "@AT_ID", m.AT_ID, "@AT_TypeName", m.AT_TypeName, "@AT_AS_ID", m.AT_AS_ID, "@AT_AS_NAME", m.AT_AS_NAME,
				"@AT_DT_ID", m.AT_DT_ID, "@AT_DT_NAME", m.AT_DT_NAME, "@AT_SEQUENCE", m.AT_SEQUENCE };
		}

		public int InsertTB_ACCEPTPROCTYPE(DTOWeb_TB_ACCEPTPROCTYPE model)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_ACCEPTPROCTYPE (AT_TypeName,AT_AS_ID,AT_AS_NAME,AT_DT_ID,AT_DT_NAME,AT_SEQUENCE) "
				+ "values (@AT_TypeName,@AT_AS_ID,@AT_AS_NAME,@AT_DT_ID,@AT_DT_NAME,@AT_SEQUENCE)", Values(model));
		}

		public int UpdateTB_ACCEPTPROCTYPE(DTOWeb_TB_ACCEPTPROCTYPE model)
		{
			return DBHelper.ExecuteNonQuery("update TB_ACCEPTPROCTYPE set AT_TypeName=@AT_TypeName,AT_AS_ID=@AT_AS_ID,AT_AS_NAME=@AT_AS_NAME,"
				+ "AT_DT_ID=@AT_DT_ID,AT_DT_NAME=@AT_DT_NAME,AT_SEQUENCE=@AT_SEQUENCE where AT_ID=@AT_ID", Values(model));
		}

		public DTOWeb_TB_ACCEPTPROCTYPE GetModelACCEPTPROCTYPE(int AT_ID)
		{
			DataTable dt = DBHelper.ExecuteDataTable("select * from TB_ACCEPTPROCTYPE where AT_ID=@AT_ID", "@AT_ID", AT_ID);
			// Throws when no type has this id, so a caller never gets null back.
			if (dt.Rows.Count == 0)
				throw new Exception("该受理事项类别不存在");
			DataRow r = dt.Rows[0];
			DTOWeb_TB_ACCEPTPROCTYPE m = new DTOWeb_TB_ACCEPTPROCTYPE();
			m.AT_ID = Convert.ToInt32(r["AT_ID"]);
			m.AT_TypeName = r["AT_TypeName"].ToString();
			// Null ids read as 0, which is the same value Where treats as "no filter".
			m.AT_AS_ID = r.IsNull("AT_AS_ID") ? 0 : Convert.ToInt32(r["AT_AS_ID"]);
			m.AT_AS_NAME = r["AT_AS_NAME"].ToString();
			m.AT_DT_ID = r.IsNull("AT_DT_ID") ? 0 : Convert.ToInt32(r["AT_DT_ID"]);
			m.AT_DT_NAME = r["AT_DT_NAME"].ToString();
			m.AT_SEQUENCE = r.IsNull("AT_SEQUENCE") ? 0 : Convert.ToDecimal(r["AT_SEQUENCE"]);
			return m;
		}

		/// <summary>
		/// Builds the filter and fills p in step with it. The leading 1=1 lets each condition start
		/// with "and". An id of 0 or less adds no condition, so an empty search matches every type.
		/// </summary>
		private static string Where(SearchProcType search, ArrayList p)
		{
			string where = " where 1=1";
			if (search.DT_ID > 0)
			{
				where += " and AT_DT_ID=@DT_ID";
				p.Add("@DT_ID"); p.Add(search.DT_ID);
			}
			if (search.AS_ID > 0)
			{
				where += " and AT_AS_ID=@AS_ID";
				p.Add("@AS_ID"); p.Add(search.AS_ID);
			}
			return where;
		}

		/// <summary>One page of types (of one department when DT_ID is set); sets search.RecordCount when asked.</summary>
		public DataSet GetTB_ACCEPTPROCTYPEListPage(SearchProcType search)
		{
			ArrayList p = new ArrayList();
			string where = Where(search, p);
			// Counts with the filter alone, before paging, so RecordCount is the full total rather
			// than the page size.
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_ACCEPTPROCTYPE" + where, p.ToArray()));
			// Sorted by ascending sequence, with ties newest first. For example, sequences 1, 1, 2
			// on ids 5, 7, 3 come out as ids 7, 5, 3.
			string sql = "select * from TB_ACCEPTPROCTYPE" + where + " order by AT_SEQUENCE, AT_ID desc";
			// Paging is optional: without IsPagination the whole filtered list comes back. Limit
			// receives p before it becomes an array.
			if (search.IsPagination)
				sql = DalPage.Limit(sql, p, search.CurrentPage, search.PageSize);
			return DBHelper.ExecuteDataSet(sql, p.ToArray());
		}

		/// <summary>The types of one point (and department when DT_ID is set), for the drop-down list of proceedings.</summary>
		public DataSet GetdsByTB_ACCEPTPROCTYP(SearchProcType search)
		{
			ArrayList p = new ArrayList();
			string where = Where(search, p);
			// Uses the same filter and order as GetTB_ACCEPTPROCTYPEListPage, so the drop-down
			// lists types in the same order as the paged list.
			return DBHelper.ExecuteDataSet("select AT_ID, AT_TypeName from TB_ACCEPTPROCTYPE" + where + " order by AT_SEQUENCE, AT_ID desc", p.ToArray());
		}

		/// <summary>
		/// Writes only AT_SEQUENCE and leaves the rest of the row as it was, so types can be
		/// reordered without a full save.
		/// </summary>
		public int UpdateTYPESequence(DTOWeb_TB_ACCEPTPROCTYPE model)
		{
			return DBHelper.ExecuteNonQuery("update TB_ACCEPTPROCTYPE set AT_SEQUENCE=@AT_SEQUENCE where AT_ID=@AT_ID",
				"@AT_SEQUENCE", model.AT_SEQUENCE, "@AT_ID", model.AT_ID);
		}

		/// <summary>
		/// A command, not yet run, that deletes every type of a point; it is meant to be queued in
		/// a transaction with other deletes.
		/// </summary>
		public ISQLCommandExecutive DeleteTB_ACCEPTPROCTYPEByAs_IDTran(int AS_ID)
		{
			return DBHelper.Command("delete from TB_ACCEPTPROCTYPE where AT_AS_ID=@AS_ID", "@AS_ID", AS_ID);
		}

		/// <summary>
		/// Same pattern for a single type. It can run in one transaction with
		/// DeleteTB_ACCEPTPROCByAP_TypeTran, so a type and its proceedings are removed together.
		/// </summary>
		public ISQLCommandExecutive DeleteTB_ACCEPTPROCTYPEByAT_IDTran(int AT_ID)
		{
			return DBHelper.Command("delete from TB_ACCEPTPROCTYPE where AT_ID=@AT_ID", "@AT_ID", AT_ID);
		}
	}
}

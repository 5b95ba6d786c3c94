// DAO of table TB_ACCEPTPROC: proceedings accepted at an acceptance point.
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_ACCEPTPROC
	{
		/// <summary>
		/// Builds the argument list that insert and update share. Names and values alternate, so
		/// each parameter name sits just before its value.
		/// </summary>
		private static object[] Values(DTOWeb_TB_ACCEPTPROC m)
		{
			// A null or empty AP_Type is sent as "0", so the column never gets a blank type. The
			// left join in GetTB_ACCEPTPROC_ListPage then finds a type name only if some
			// TB_ACCEPTPROCTYPE row has AT_ID 0.
			return new object[] { "@AP_ID", m.AP_ID, "@AS_ID", m.AS_ID, "@AP_ProcName", m.AP_ProcName, "@AP_ProcNote", m.AP_ProcNote,
				"@AP_Reminded", m.AP_Reminded, "@AP_ProcUrl", m.AP_ProcUrl, "@AP_Type", m.AP_Type == null || m.AP_Type == "" ? "0" : m.AP_Type,
				"@AP_ConnectionProcID", m.AP_ConnectionProcID, "@AP_ConnectionProcName", m.AP_ConnectionProcName,
				"@AP_ConnectionUrl", m.AP_ConnectionUrl, "@DT_ID", m.DT_ID, "@IsPublic", m.IsPublic,
				"@CreateUserName", m.CreateUserName, "@CreateTime", m.CreateTime, "@UpdateUserName", m.UpdateUserName };
		}

		public int AddTB_ACCEPTPROC(DTOWeb_TB_ACCEPTPROC model)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_ACCEPTPROC (AS_ID,AP_ProcName,AP_ProcNote,AP_Reminded,AP_ProcUrl,AP_Type,"
				+ "AP_ConnectionProcID,AP_ConnectionProcName,AP_ConnectionUrl,DT_ID,IsPublic,CreateUserName,CreateTime) values (@AS_ID,"
				+ "@AP_ProcName,@AP_ProcNote,@AP_Reminded,@AP_ProcUrl,@AP_Type,@AP_ConnectionProcID,@AP_ConnectionProcName,"
				+ "@AP_ConnectionUrl,@DT_ID,@IsPublic,@CreateUserName,@CreateTime)", Values(model));
		}

		/// <summary>Saves an edited proceeding and stamps UpdateTime.</summary>
		public int UpdateTB_ACCEPTPROC(DTOWeb_TB_ACCEPTPROC model)
		{
			// UpdateTime is set from the database clock with now(), not from the model.
			// CreateUserName and CreateTime are not in the set list, so they keep the values
			// written at insert.
			return DBHelper.ExecuteNonQuery("update TB_ACCEPTPROC set AS_ID=@AS_ID,AP_ProcName=@AP_ProcName,AP_ProcNote=@AP_ProcNote,"
				+ "AP_Reminded=@AP_Reminded,AP_ProcUrl=@AP_ProcUrl,AP_Type=@AP_Type,AP_ConnectionProcID=@AP_ConnectionProcID,"
				+ "AP_ConnectionProcName=@AP_ConnectionProcName,AP_ConnectionUrl=@AP_ConnectionUrl,DT_ID=@DT_ID,IsPublic=@IsPublic,"
				+ "UpdateUserName=@UpdateUserName,UpdateTime=now() where AP_ID=@AP_ID", Values(model));
		}

		public DTOWeb_TB_ACCEPTPROC GetTB_ACCEPTPROCModel(int AP_ID)
		{
			DataTable dt = DBHelper.ExecuteDataTable("select * from TB_ACCEPTPROC where AP_ID=@AP_ID", "@AP_ID", AP_ID);
			// A missing id throws instead of returning null, so callers must catch the exception
			// or know that the id exists.
			if (dt.Rows.Count == 0)
				throw new Exception("该受理事项不存在");
			DataRow r = dt.Rows[0];
			DTOWeb_TB_ACCEPTPROC m = new DTOWeb_TB_ACCEPTPROC();
			m.AP_ID = Convert.ToInt32(r["AP_ID"]);
			m.AS_ID = Convert.ToInt32(r["AS_ID"]);
			m.AP_ProcName = r["AP_ProcName"].ToString();
			m.AP_ProcNote = r["AP_ProcNote"].ToString();
			m.AP_Reminded = r["AP_Reminded"].ToString();
			m.AP_ProcUrl = r["AP_ProcUrl"].ToString();
			m.AP_Type = r["AP_Type"].ToString();
			// Null columns map to fixed values: a missing connection id becomes -1, IsPublic
			// becomes 0 and the times become DateTime.MinValue. Text columns become "" because
			// DBNull.ToString returns an empty string.
			m.AP_ConnectionProcID = r.IsNull("AP_ConnectionProcID") ? -1 : Convert.ToInt32(r["AP_ConnectionProcID"]);
			m.AP_ConnectionProcName = r["AP_ConnectionProcName"].ToString();
			m.AP_ConnectionUrl = r["AP_ConnectionUrl"].ToString();
			m.DT_ID = r["DT_ID"].ToString();
			m.IsPublic = r.IsNull("IsPublic") ? 0 : Convert.ToInt32(r["IsPublic"]);
			m.CreateUserName = r["CreateUserName"].ToString();
			m.CreateTime = r.IsNull("CreateTime") ? DateTime.MinValue : Convert.ToDateTime(r["CreateTime"]);
			m.UpdateUserName = r["UpdateUserName"].ToString();
			m.UpdateTime = r.IsNull("UpdateTime") ? DateTime.MinValue : Convert.ToDateTime(r["UpdateTime"]);
			return m;
		}

		/// <summary>One page of the proceedings of point S_AS_ID (and department DT_ID when set), with their type names.</summary>
		public DataSet GetTB_ACCEPTPROC_ListPage(SearchAcceptProc search)
		{
			ArrayList p = new ArrayList();
			// The point filter is always present, so this list never spans all points. The
			// optional department filter is appended with "and".
			string where = " where p.AS_ID=@AS_ID";
			p.Add("@AS_ID"); p.Add(search.S_AS_ID);
			if (search.DT_ID != null && search.DT_ID != "")
			{
				where += " and p.DT_ID=@DT_ID";
				p.Add("@DT_ID"); p.Add(search.DT_ID);
			}
			// The count runs before paging and uses only the filter arguments, so RecordCount is
			// the total of matching rows, not the size of the page.
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_ACCEPTPROC p" + where, p.ToArray()));
			string sql = "select p.*, t.AT_TypeName from TB_ACCEPTPROC p left join TB_ACCEPTPROCTYPE t on t.AT_ID=p.AP_Type" + where + " order by p.AP_ID desc";
			// p is passed to Limit while it is still a list and is turned into an array only
			// afterwards, so any arguments Limit adds reach the paged query.
			if (search.IsPagination)
				sql = DalPage.Limit(sql, p, search.CurrentPage, search.PageSize);
			return DBHelper.ExecuteDataSet(sql, p.ToArray());
		}

		public int DeleteTB_ACCEPTPROC(int AP_ID)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_ACCEPTPROC where AP_ID=@AP_ID", "@AP_ID", AP_ID);
		}

		/// <summary>
		/// Returns a command for every proceeding of a point without running it. It can be queued
		/// with other deletes in one ISQLTransactionExecutive and run by its Execute, as
		/// DAOWeb_TB_APPRAISEDEPT.Delete does.
		/// </summary>
		public ISQLCommandExecutive DeleteTB_ACCEPTPROCByAS_IDTran(int AS_ID)
		{
			return DBHelper.Command("delete from TB_ACCEPTPROC where AS_ID=@AS_ID", "@AS_ID", AS_ID);
		}

		/// <summary>
		/// Same pattern for every proceeding of one type; AP_Type holds the type's AT_ID.
		/// </summary>
		public ISQLCommandExecutive DeleteTB_ACCEPTPROCByAP_TypeTran(int AT_ID)
		{
			return DBHelper.Command("delete from TB_ACCEPTPROC where AP_Type=@AT_ID", "@AT_ID", AT_ID);
		}
	}
}

// DAO of table TB_ACCEPTSSPOT: acceptance points.
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_ACCEPTSSPOT
	{
		private const string Columns = "AS_Name,AS_Address,AS_Accepdatetime,AS_Tel,AS_LeadershipName,AS_Email,AS_Note,AS_DeptID,AS_DeptName,AS_TypeID,AS_TypeName,AS_weihuDept,AS_weihuName,AS_DynamicTitleByContent,AS_BrowsCount,AS_SEQUENCE,IsPublic,CreateUserName,CreateTime";

		/// <summary>
		/// One name/value array serves both insert and update. An UpdateTime of DateTime.MinValue,
		/// which is what GetTB_ACCEPTSSPOTModel gives for a null column, is sent as null, so a
		/// load-and-save round trip keeps the column null.
		/// </summary>
		private static object[] Values(DTOWeb_TB_ACCEPTSSPOT m)
		{
			return new object[] { "@AS_Name", m.AS_Name, "@AS_Address", m.AS_Address, "@AS_Accepdatetime", m.AS_Accepdatetime,
				"@AS_Tel", m.AS_Tel, "@AS_LeadershipName", m.AS_LeadershipName, "@AS_Email", m.AS_Email, "@AS_Note", m.AS_Note,
				"@AS_DeptID", m.AS_DeptID, "@AS_DeptName", m.AS_DeptName, "@AS_TypeID", m.AS_TypeID, "@AS_TypeName", m.AS_TypeName,
				"@AS_weihuDept", m.AS_weihuDept, "@AS_weihuName", m.AS_weihuName, "@AS_DynamicTitleByContent", m.AS_DynamicTitleByContent,
				"@AS_BrowsCount", m.AS_BrowsCount, "@AS_SEQUENCE", m.AS_SEQUENCE, "@IsPublic", m.IsPublic,
				"@CreateUserName", m.CreateUserName, "@CreateTime", m.CreateTime,
				"@UpdateUserName", m.UpdateUserName, "@UpdateTime", m.UpdateTime == DateTime.MinValue ? (object)null : m.UpdateTime,
				"@AS_ID", m.AS_ID };
		}

		/// <summary>Adds a point; the DataSet holds the new AS_ID in its first cell.</summary>
		public DataSet AddTB_ACCEPTSSPOT(DTOWeb_TB_ACCEPTSSPOT model)
		{
			// Replace turns "AS_Name,AS_Address" into "AS_Name,@AS_Address", and the leading "@"
			// completes the first name, giving "@AS_Name,@AS_Address". The MySQL LAST_INSERT_ID()
			// in the same command text reads the id just generated, which comes back as the first
			// cell of the first table.
			string sql = "insert into TB_ACCEPTSSPOT (" + Columns + ") values (@" + Columns.Replace(",", ",@") + "); select LAST_INSERT_ID() as AS_ID";
			return DBHelper.ExecuteDataSet(sql, Values(model));
		}

		public int UpdateTB_ACCEPTSSPOT(DTOWeb_TB_ACCEPTSSPOT model)
		{
			// Every column is rewritten from the model, including CreateUserName, CreateTime and
			// AS_BrowsCount. A model built from scratch therefore overwrites them, so load it with
			// GetTB_ACCEPTSSPOTModel and change only the edited fields.
			string sql = "update TB_ACCEPTSSPOT set AS_Name=@AS_Name,AS_Address=@AS_Address,AS_Accepdatetime=@AS_Accepdatetime,AS_Tel=@AS_Tel,"
				+ "AS_LeadershipName=@AS_LeadershipName,AS_Email=@AS_Email,AS_Note=@AS_Note,AS_DeptID=@AS_DeptID,AS_DeptName=@AS_DeptName,"
				+ "AS_TypeID=@AS_TypeID,AS_TypeName=@AS_TypeName,AS_weihuDept=@AS_weihuDept,AS_weihuName=@AS_weihuName,"
				+ "AS_DynamicTitleByContent=@AS_DynamicTitleByContent,AS_BrowsCount=@AS_BrowsCount,AS_SEQUENCE=@AS_SEQUENCE,IsPublic=@IsPublic,"
				+ "CreateUserName=@CreateUserName,CreateTime=@CreateTime,UpdateUserName=@UpdateUserName,UpdateTime=@UpdateTime where AS_ID=@AS_ID";
			return DBHelper.ExecuteNonQuery(sql, Values(model));
		}

		public DTOWeb_TB_ACCEPTSSPOT GetTB_ACCEPTSSPOTModel(int AS_ID)
		{
			DataTable dt = DBHelper.ExecuteDataTable("select * from TB_ACCEPTSSPOT where AS_ID=@AS_ID", "@AS_ID", AS_ID);
			// Throws when the point does not exist. Null numeric columns read as 0.
			if (dt.Rows.Count == 0)
				throw new Exception("该受理点不存在");
			DataRow r = dt.Rows[0];
			DTOWeb_TB_ACCEPTSSPOT m = new DTOWeb_TB_ACCEPTSSPOT();
			m.AS_ID = Convert.ToInt32(r["AS_ID"]);
			m.AS_Name = r["AS_Name"].ToString();
			m.AS_Address = r["AS_Address"].ToString();
			m.AS_Accepdatetime = r["AS_Accepdatetime"].ToString();
			m.AS_Tel = r["AS_Tel"].ToString();
			m.AS_LeadershipName = r["AS_LeadershipName"].ToString();
			m.AS_Email = r["AS_Email"].ToString();
			m.AS_Note = r["AS_Note"].ToString();
			m.AS_DeptID = r.IsNull("AS_DeptID") ? 0 : Convert.ToInt32(r["AS_DeptID"]);
			m.AS_DeptName = r["AS_DeptName"].ToString();
			m.AS_TypeID = r.IsNull("AS_TypeID") ? 0 : Convert.ToInt32(r["AS_TypeID"]);
			m.AS_TypeName = r["AS_TypeName"].ToString();
			m.AS_weihuDept = r["AS_weihuDept"].ToString();
			m.AS_weihuName = r["AS_weihuName"].ToString();
			m.AS_DynamicTitleByContent = r["AS_DynamicTitleByContent"].ToString();
			m.AS_BrowsCount = r.IsNull("AS_BrowsCount") ? 0 : Convert.ToInt32(r["AS_BrowsCount"]);
			m.AS_SEQUENCE = r.IsNull("AS_SEQUENCE") ? 0 : Convert.ToDecimal(r["AS_SEQUENCE"]);
			m.IsPublic = r.IsNull("IsPublic") ? 0 : Convert.ToInt32(r["IsPublic"]);
			m.CreateUserName = r["CreateUserName"].ToString();
			m.CreateTime = r.IsNull("CreateTime") ? DateTime.MinValue : Convert.ToDateTime(r["CreateTime"]);
			m.UpdateUserName = r["UpdateUserName"].ToString();
			// A null UpdateTime reads as DateTime.MinValue, which Values turns back into null on
			// save.
			m.UpdateTime = r.IsNull("UpdateTime") ? DateTime.MinValue : Convert.ToDateTime(r["UpdateTime"]);
			return m;
		}

		/// <summary>
		/// AS_DEPTID is text and filters only when it is non-empty. The leading 1=1 lets the
		/// condition begin with "and", and p gets the matching argument in the same step.
		/// </summary>
		private static string Where(SearchAcceptsSpot search, ArrayList p)
		{
			string where = " where 1=1";
			if (search.AS_DEPTID != null && search.AS_DEPTID != "")
			{
				where += " and AS_DeptID=@AS_DeptID";
				p.Add("@AS_DeptID"); p.Add(search.AS_DEPTID);
			}
			return where;
		}

		/// <summary>One page of points, by sequence; sets search.RecordCount when asked.</summary>
		public DataSet GetTB_ACCEPTSSPOTListPage(SearchAcceptsSpot search)
		{
			ArrayList p = new ArrayList();
			string where = Where(search, p);
			// Counts before paging, with only the department argument, so RecordCount is the full
			// total.
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_ACCEPTSSPOT" + where, p.ToArray()));
			// Ascending sequence, with ties newest first; GetdsByTB_ACCEPTSSPOT uses the same
			// order.
			string sql = "select * from TB_ACCEPTSSPOT" + where + " order by AS_SEQUENCE, AS_ID desc";
			if (search.IsPagination)
				sql = DalPage.Limit(sql, p, search.CurrentPage, search.PageSize);
			return DBHelper.ExecuteDataSet(sql, p.ToArray());
		}

		/// <summary>Every point (of one department when AS_DEPTID is set), for drop-down lists.</summary>
		public DataSet GetdsByTB_ACCEPTSSPOT(SearchAcceptsSpot search)
		{
			ArrayList p = new ArrayList();
			string where = Where(search, p);
			// Only the id and name are read, which are the two columns a drop-down needs.
			return DBHelper.ExecuteDataSet("select AS_ID, AS_Name from TB_ACCEPTSSPOT" + where + " order by AS_SEQUENCE, AS_ID desc", p.ToArray());
		}

		/// <summary>
		/// Writes only AS_SEQUENCE, so reordering leaves the rest of the row, UpdateTime included,
		/// as it was.
		/// </summary>
		public int UpdateAcceptsSpotSequence(DTOWeb_TB_ACCEPTSSPOT model)
		{
			return DBHelper.ExecuteNonQuery("update TB_ACCEPTSSPOT set AS_SEQUENCE=@AS_SEQUENCE where AS_ID=@AS_ID",
				"@AS_SEQUENCE", model.AS_SEQUENCE, "@AS_ID", model.AS_ID);
		}

		/// <summary>
		/// A command, not yet run, that deletes the point row. It can be queued in one transaction
		/// with the Tran deletes for its proceedings, types and pictures, so either all of them go
		/// or none do.
		/// </summary>
		public ISQLCommandExecutive DeleteTB_ACCEPTSSPOTByAS_IDTran(int AS_ID)
		{
			return DBHelper.Command("delete from TB_ACCEPTSSPOT where AS_ID=@AS_ID", "@AS_ID", AS_ID);
		}
	}
}

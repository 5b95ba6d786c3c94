// Catalogue entries of the government information list (table TB_TITLE), a tree by TI_UPPERID.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_Title
	{
		private string _searchto;

		/// <summary>When set, the lists keep only entries whose name contains it.</summary>
		public string Searchto
		{
			get { return _searchto; }
			set { _searchto = value; }
		}

		private const string Columns =
			"TI_UPPERID, TM_ID, TI_NAME, TI_CODE, TI_CONTENT, TI_KEY, TI_KEYWORDRELATION, TI_KIND, TI_NEEDAUDIT, TI_OWNERDTID, " +
			"TI_PUBLISHDEPT, TI_PUBLISHTIME, TI_CREATETIME, TI_SEQUENCE, TI_URL, TI_DELETEFLAG, TI_DESC, TI_EXTENDMEMO1, TI_EXTENDVALUE1, TI_BROWSENUM";

		private static object[] Args(DTOWeb_TB_TITLE dto)
		{
			return new object[] { "@TI_ID", dto.TI_ID, "@TI_UPPERID", dto.TI_UPPERID, "@TM_ID", dto.TM_ID, "@TI_NAME", dto.TI_NAME,
				"@TI_CODE", dto.TI_CODE, "@TI_CONTENT", dto.TI_CONTENT, "@TI_KEY", dto.TI_KEY, "@TI_KEYWORDRELATION", dto.TI_KEYWORDRELATION,
				"@TI_KIND", dto.TI_KIND, "@TI_NEEDAUDIT", dto.TI_NEEDAUDIT, "@TI_OWNERDTID", dto.TI_OWNERDTID,
				"@TI_PUBLISHDEPT", dto.TI_PUBLISHDEPT, "@TI_PUBLISHTIME", dto.TI_PUBLISHTIME,
				"@TI_CREATETIME", dto.TI_CREATETIME == DateTime.MinValue ? (object)null : dto.TI_CREATETIME,
				"@TI_SEQUENCE", dto.TI_SEQUENCE, "@TI_URL", dto.TI_URL, "@TI_DELETEFLAG", dto.TI_DELETEFLAG, "@TI_DESC", dto.TI_DESC,
				"@TI_EXTENDMEMO1", dto.TI_EXTENDMEMO1, "@TI_EXTENDVALUE1", dto.TI_EXTENDVALUE1, "@TI_BROWSENUM", dto.TI_BROWSENUM };
		}

		/// <summary>Adds an entry; returns the rows added (1), which every caller checks.</summary>
		public int Add(DTOWeb_TB_TITLE dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_TITLE (" + Columns + ") values (" + Columns.Replace("TI_", "@TI_").Replace("TM_ID", "@TM_ID").Replace("@TI_CREATETIME", "ifnull(@TI_CREATETIME, now())") + ")", Args(dto));
		}

		/// <summary>Saves an entry, keeping the stored creation time and owner when the DTO leaves them unset (owner 0); returns the rows changed.</summary>
		public int Update(DTOWeb_TB_TITLE dto)
		{
			string[] cols = Columns.Split(',');
			for (int i = 0; i < cols.Length; i++)
				cols[i] = cols[i].Trim() == "TI_CREATETIME" ? "TI_CREATETIME = ifnull(@TI_CREATETIME, TI_CREATETIME)" :
					cols[i].Trim() == "TI_OWNERDTID" ? "TI_OWNERDTID = ifnull(nullif(@TI_OWNERDTID, 0), TI_OWNERDTID)" : cols[i].Trim() + " = @" + cols[i].Trim();
			return DBHelper.ExecuteNonQuery("update TB_TITLE set " + String.Join(", ", cols) + " where TI_ID = @TI_ID", Args(dto));
		}

		public DTOWeb_TB_TITLE GetModel(int tiId)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from TB_TITLE where TI_ID = @id", "@id", tiId);
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_TITLE dto = new DTOWeb_TB_TITLE();
			dto.TI_ID = Convert.ToInt32(row["TI_ID"]);
			dto.TI_UPPERID = Int(row, "TI_UPPERID");
			dto.TM_ID = Int(row, "TM_ID");
			dto.TI_NAME = Convert.ToString(row["TI_NAME"]);
			dto.TI_CODE = Convert.ToString(row["TI_CODE"]);
			dto.TI_CONTENT = Convert.ToString(row["TI_CONTENT"]);
			dto.TI_KEY = Convert.ToString(row["TI_KEY"]);
			dto.TI_KEYWORDRELATION = Convert.ToString(row["TI_KEYWORDRELATION"]);
			dto.TI_KIND = Convert.ToString(row["TI_KIND"]);
			dto.TI_NEEDAUDIT = Convert.ToString(row["TI_NEEDAUDIT"]);
			dto.TI_OWNERDTID = Int(row, "TI_OWNERDTID");
			dto.TI_PUBLISHDEPT = Convert.ToString(row["TI_PUBLISHDEPT"]);
			dto.TI_PUBLISHTIME = Convert.ToString(row["TI_PUBLISHTIME"]);
			dto.TI_CREATETIME = row.IsNull("TI_CREATETIME") ? DateTime.MinValue : Convert.ToDateTime(row["TI_CREATETIME"]);
			dto.TI_SEQUENCE = Int(row, "TI_SEQUENCE");
			dto.TI_URL = Convert.ToString(row["TI_URL"]);
			dto.TI_DELETEFLAG = Convert.ToString(row["TI_DELETEFLAG"]);
			dto.TI_DESC = Convert.ToString(row["TI_DESC"]);
			dto.TI_EXTENDMEMO1 = Convert.ToString(row["TI_EXTENDMEMO1"]);
			dto.TI_EXTENDVALUE1 = Convert.ToString(row["TI_EXTENDVALUE1"]);
			dto.TI_BROWSENUM = Int(row, "TI_BROWSENUM");
			return dto;
		}

		private static int Int(DataRow row, string column)
		{
			return row.IsNull(column) ? 0 : Convert.ToInt32(row[column]);
		}

		/// <summary>Deletes an entry, its sub-entries and their texts and attachments in one transaction.</summary>
		public int DeleteTitle(int tiId)
		{
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(DBHelper.Command("delete from TB_INFOATTACH where IN_ID in (select IN_ID from TB_INFO where TI_ID = @id or TI_ID in (select TI_ID from TB_TITLE where TI_UPPERID = @id))", "@id", tiId));
			tran.AddCommand(DBHelper.Command("delete from TB_INFO where TI_ID = @id or TI_ID in (select TI_ID from TB_TITLE where TI_UPPERID = @id)", "@id", tiId));
			tran.AddCommand(DBHelper.Command("delete from TB_TITLE where TI_UPPERID = @id", "@id", tiId));
			tran.AddCommand(DBHelper.Command("delete from TB_TITLE where TI_ID = @id", "@id", tiId));
			return tran.Execute() ? 1 : 0;
		}

		/// <summary>One entry (ti_id, ti_name, ...).</summary>
		public DataSet GetID(string tiId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_TITLE where TI_ID = @id", "@id", Convert.ToInt32(tiId));
		}

		/// <summary>The direct sub-entries of an entry (0 for the top level).</summary>
		public DataSet GetByID(string upperId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_TITLE where TI_UPPERID = @id order by TI_SEQUENCE, TI_ID", "@id", Convert.ToInt32(upperId));
		}

		/// <summary>The entries that may be chosen as parent: the given entry itself, then its sub-entries (ti_id, ti_name).</summary>
		public DataSet ddlUpper(int upperId)
		{
			return DBHelper.ExecuteDataSet("select TI_ID as ti_id, TI_NAME as ti_name from TB_TITLE where TI_ID = @id or TI_UPPERID = @id order by TI_UPPERID, TI_SEQUENCE, TI_ID", "@id", upperId);
		}

		/// <summary>The top-level entries.</summary>
		public DataSet GetAllTitle()
		{
			return DBHelper.ExecuteDataSet("select * from TB_TITLE where TI_UPPERID = 0 order by TI_SEQUENCE, TI_ID");
		}

		/// <summary>The models an entry can take: the top-level models (tm_id, tm_name).</summary>
		public DataSet ddlModel()
		{
			return DBHelper.ExecuteDataSet("select TM_ID as tm_id, TM_NAME as tm_name from TB_TITLEMODEL where TM_UPPERID = 0 order by TM_SEQUENCE, TM_ID");
		}

		/// <summary>The departments that own services (dt_id, dt_name).</summary>
		public DataSet ddlOwe()
		{
			return DBHelper.ExecuteDataSet("select DT_ID as dt_id, max(DT_NAME) as dt_name from TB_PROCEEDING where DT_ID is not null group by DT_ID order by DT_ID");
		}

		/// <summary>The proceedings of a department, for linking a service to one (pr_id, pr_name).</summary>
		public DataSet GetUrl(int dtId)
		{
			return DBHelper.ExecuteDataSet("select PR_ID as pr_id, PR_NAME as pr_name from TB_PROCEEDING where DT_ID = @dt order by PR_SEQUENCE, PR_ID", "@dt", dtId);
		}

		private DalWhere SearchWhere()
		{
			DalWhere where = new DalWhere();
			where.Add("TI_NAME like @name", "@name", _searchto == null || _searchto == "" ? null : "%" + _searchto + "%");
			return where;
		}

		private const string Order = "order by TI_SEQUENCE, TI_ID desc";

		/// <summary>Page pageIndex (from 1) of the entries matching a condition written by the page ("and ti_upperid=3").</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, string sqlWhere)
		{
			DalWhere where = SearchWhere();
			int count = 0;
			return DalPage.Query("select *", "from TB_TITLE where 1=1 " + sqlWhere + where.Sql.Replace(" where ", " and "), Order, where.Args(), pageSize, pageIndex, ref count);
		}

		public int GetAllCount(string sqlWhere)
		{
			DalWhere where = SearchWhere();
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_TITLE where 1=1 " + sqlWhere + where.Sql.Replace(" where ", " and "), where.Args()));
		}

		/// <summary>Page pageIndex (from 1) of the direct sub-entries of an entry.</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, int upperId)
		{
			DalWhere where = SearchWhere().Add("TI_UPPERID = @upper", "@upper", upperId);
			int count = 0;
			return DalPage.Query("select *", "from TB_TITLE" + where.Sql, Order, where.Args(), pageSize, pageIndex, ref count);
		}

		public int GetAllCount(int upperId)
		{
			DalWhere where = SearchWhere().Add("TI_UPPERID = @upper", "@upper", upperId);
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_TITLE" + where.Sql, where.Args()));
		}

		private DalWhere CodeWhere(string code, string deptId, int deleteFlag)
		{
			return SearchWhere()
				.Add("TI_UPPERID in (select u.TI_ID from TB_TITLE u where u.TI_CODE = @code)", "@code", (object)code)
				.Add("TI_OWNERDTID = @dept", "@dept", Convert.ToInt32(deptId))
				.Add("TI_DELETEFLAG = @flag", "@flag", (object)deleteFlag.ToString());
		}

		/// <summary>Page pageIndex (from 1) of the entries a department owns under the entry with the given code, with the given delete flag.</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, string code, string deptId, int deleteFlag)
		{
			DalWhere where = CodeWhere(code, deptId, deleteFlag);
			int count = 0;
			return DalPage.Query("select *", "from TB_TITLE" + where.Sql, Order, where.Args(), pageSize, pageIndex, ref count);
		}

		public int GetAllCount(string code, string deptId, int deleteFlag)
		{
			DalWhere where = CodeWhere(code, deptId, deleteFlag);
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_TITLE" + where.Sql, where.Args()));
		}

		/// <summary>Saves the sort number of an entry under the given parent.</summary>
		public int UpdateOrder(string tiId, string sequence)
		{
			return DBHelper.ExecuteNonQuery("update TB_TITLE set TI_SEQUENCE = @seq where TI_ID = @id",
				"@seq", Convert.ToInt32(sequence), "@id", Convert.ToInt32(tiId));
		}

		public int UpdateOrder(string tiId, string sequence, int upperId)
		{
			return DBHelper.ExecuteNonQuery("update TB_TITLE set TI_SEQUENCE = @seq where TI_ID = @id and TI_UPPERID = @upper",
				"@seq", Convert.ToInt32(sequence), "@id", Convert.ToInt32(tiId), "@upper", upperId);
		}

		/// <summary>Sets the delete flag of an entry.</summary>
		public int UpdateDeleteflag(string tiId, string flag)
		{
			return DBHelper.ExecuteNonQuery("update TB_TITLE set TI_DELETEFLAG = @flag where TI_ID = @id", "@flag", flag, "@id", Convert.ToInt32(tiId));
		}

		private static DalWhere CountWhere(string deptId, string startTime, string endTime)
		{
			DalWhere where = new DalWhere();
			int dept;
			if (deptId != null && Int32.TryParse(deptId, out dept) && dept != 0)
				where.Add("t.TI_OWNERDTID = @dept", "@dept", dept);
			DateTime? begin = DalPage.Date(startTime);
			DateTime? end = DalPage.Date(endTime);
			if (begin.HasValue)
				where.Add("t.TI_CREATETIME >= @begin", "@begin", begin.Value);
			if (end.HasValue)
				where.Add("t.TI_CREATETIME < @end", "@end", end.Value.AddDays(1));
			return where;
		}

		/// <summary>How many entries a department (0 for all) added under the entry with the given code between two dates.</summary>
		public int GetNumCount(string code, string deptId, string startTime, string endTime)
		{
			DalWhere where = CountWhere(deptId, startTime, endTime)
				.Add("t.TI_UPPERID in (select u.TI_ID from TB_TITLE u where u.TI_CODE = @code)", "@code", (object)code);
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_TITLE t" + where.Sql, where.Args()));
		}

		/// <summary>How many entries a department (0 for all) added under an entry between two dates.</summary>
		public string GetTitleCount(int tiId, string deptId, string startTime, string endTime)
		{
			DalWhere where = CountWhere(deptId, startTime, endTime).Add("t.TI_UPPERID = @id", "@id", tiId);
			return Convert.ToString(DBHelper.ExecuteScalar("select count(*) from TB_TITLE t" + where.Sql, where.Args()));
		}

		/// <summary>How often the entries a department (0 for all) added under an entry between two dates were read.</summary>
		public string GetTitleNumCount(int tiId, string deptId, string startTime, string endTime)
		{
			DalWhere where = CountWhere(deptId, startTime, endTime).Add("t.TI_UPPERID = @id", "@id", tiId);
			return Convert.ToString(DBHelper.ExecuteScalar("select ifnull(sum(t.TI_BROWSENUM), 0) from TB_TITLE t" + where.Sql, where.Args()));
		}
	}
}

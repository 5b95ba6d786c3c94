// Sub-site page templates (table TB_SubWebSiteTemplate): the members the template manager pages use.
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_SubWebSiteTemplate
	{
		/// <summary>
		/// GetModel, SelectByTemplateSortId and the paged list all read this column list, so every
		/// read returns the same columns. A new column must be added here and also read in
		/// GetModel.
		/// </summary>
		private const string TemplateColumns = "Templatid, TemplatName, TemplateSortId, TemplatContent, SEQUENCE, IsPublic, code, CreateTime, CreateUserName, UpdateTime, UpdateUserName";

		/// <summary>Adds a template; returns the number of rows added and sets dto.Templatid.</summary>
		public int Add(DTOWeb_TB_SubWebSiteTemplate dto)
		{
			// Templatid is not inserted; it is overwritten with the value DBHelper.ExecuteInsert
			// returns. UpdateTime and UpdateUserName are not written by an add.
			dto.Templatid = DBHelper.ExecuteInsert(
				"insert into TB_SubWebSiteTemplate (TemplatName, TemplateSortId, TemplatContent, SEQUENCE, IsPublic, code, CreateTime, CreateUserName) " +
				"values (@TemplatName, @TemplateSortId, @TemplatContent, @SEQUENCE, @IsPublic, @code, @CreateTime, @CreateUserName)",
				"@TemplatName", dto.TemplatName, "@TemplateSortId", dto.TemplateSortId, "@TemplatContent", dto.TemplatContent,
				"@SEQUENCE", dto.SEQUENCE, "@IsPublic", dto.IsPublic, "@code", dto.code, "@CreateTime", dto.CreateTime,
				"@CreateUserName", dto.CreateUserName);
			// Any id above 0 counts as one row added; 0 or less gives 0.
			return dto.Templatid > 0 ? 1 : 0;
		}

		/// <summary>Changes a template; returns the number of rows changed.</summary>
		public int Update(DTOWeb_TB_SubWebSiteTemplate dto)
		{
			// CreateTime and CreateUserName are left out of the set list, so an update keeps the
			// stored creation data whatever the DTO holds.
			return DBHelper.ExecuteNonQuery(
				"update TB_SubWebSiteTemplate set TemplatName = @TemplatName, TemplateSortId = @TemplateSortId, TemplatContent = @TemplatContent, " +
				"SEQUENCE = @SEQUENCE, IsPublic = @IsPublic, code = @code, UpdateTime = @UpdateTime, UpdateUserName = @UpdateUserName " +
				"where Templatid = @Templatid",
				"@TemplatName", dto.TemplatName, "@TemplateSortId", dto.TemplateSortId, "@TemplatContent", dto.TemplatContent,
				"@SEQUENCE", dto.SEQUENCE, "@IsPublic", dto.IsPublic, "@code", dto.code, "@UpdateTime", dto.UpdateTime,
				"@UpdateUserName", dto.UpdateUserName, "@Templatid", dto.Templatid);
		}

		public int Delete(int templatid)
		{
			// Only the row with this Templatid is removed; no other table is touched by this
			// statement.
			return DBHelper.ExecuteNonQuery("delete from TB_SubWebSiteTemplate where Templatid = @id", "@id", templatid);
		}

		public DTOWeb_TB_SubWebSiteTemplate GetModel(int templatid)
		{
			DataTable table = DBHelper.ExecuteDataTable("select " + TemplateColumns + " from TB_SubWebSiteTemplate where Templatid = @id", "@id", templatid);
			// When no row has this id the result is null, so callers must check before reading
			// fields.
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_SubWebSiteTemplate dto = new DTOWeb_TB_SubWebSiteTemplate();
			dto.Templatid = Convert.ToInt32(row["Templatid"]);
			dto.TemplatName = Convert.ToString(row["TemplatName"]);
			dto.TemplateSortId = Convert.ToInt32(row["TemplateSortId"]);
			dto.TemplatContent = Convert.ToString(row["TemplatContent"]);
			dto.SEQUENCE = Convert.ToDecimal(row["SEQUENCE"]);
			dto.IsPublic = Convert.ToInt32(row["IsPublic"]);
			dto.code = Convert.ToString(row["code"]);
			// A NULL CreateTime comes back as DateTime.MinValue instead of failing the conversion.
			// UpdateTime is handled the same way, since Add does not write it.
			dto.CreateTime = row.IsNull("CreateTime") ? DateTime.MinValue : Convert.ToDateTime(row["CreateTime"]);
			dto.CreateUserName = Convert.ToString(row["CreateUserName"]);
			dto.UpdateTime = row.IsNull("UpdateTime") ? DateTime.MinValue : Convert.ToDateTime(row["UpdateTime"]);
			dto.UpdateUserName = Convert.ToString(row["UpdateUserName"]);
			return dto;
		}

		/// <summary>Whether a template already has this code.</summary>
		public bool IsExitCode(string code)
		{
			// Counts matching rows across every sort. Any count above zero, duplicates included,
			// means the code is taken.
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_SubWebSiteTemplate where code = @code", "@code", code)) > 0;
		}

		/// <summary>The templates filed directly under a sort, in their order.</summary>
		public DataSet SelectByTemplateSortId(int templateSortId)
		{
			// Not paged: returns every template of the sort, ordered by SEQUENCE and then
			// Templatid.
			return DBHelper.ExecuteDataSet("select " + TemplateColumns + " from TB_SubWebSiteTemplate where TemplateSortId = @id order by SEQUENCE, Templatid",
				"@id", templateSortId);
		}

		/// <summary>A page of the templates of search.TemplateSortId (only public ones when search.IsPublic is "1"); fills search.RecordCount.</summary>
		public DataSet GetTB_SubWebSiteTemplateListPage(SearchTemplate search)
		{
			string where = " where TemplateSortId = @TemplateSortId";
			ArrayList args = new ArrayList();
			args.Add("@TemplateSortId");
			// The sort filter is always applied; a non-numeric search.TemplateSortId throws here,
			// before any query runs.
			args.Add(Convert.ToInt32(search.TemplateSortId));
			// A null or empty IsPublic leaves the filter off. Any other value must parse as an int
			// and is matched exactly, so "0" keeps only the non-public templates.
			if (search.IsPublic != null && search.IsPublic != "")
			{
				where += " and IsPublic = @IsPublic";
				args.Add("@IsPublic");
				args.Add(Convert.ToInt32(search.IsPublic));
			}
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_SubWebSiteTemplate" + where, args.ToArray()));
			string sql = "select " + TemplateColumns + " from TB_SubWebSiteTemplate" + where + " order by SEQUENCE, Templatid";
			if (search.IsPagination)
				sql = DalPage.Limit(sql, args, search.CurrentPage, search.PageSize > 0 ? search.PageSize : 10);
			return DBHelper.ExecuteDataSet(sql, args.ToArray());
		}

		public int UpdateTB_SubWebSiteTemplateSequence(DTOWeb_TB_SubWebSiteTemplate dto)
		{
			// Only SEQUENCE is written; the other fields of the DTO are ignored.
			return DBHelper.ExecuteNonQuery("update TB_SubWebSiteTemplate set SEQUENCE = @SEQUENCE where Templatid = @id",
				"@SEQUENCE", dto.SEQUENCE, "@id", dto.Templatid);
		}
	}
}

// Template sorts (table TB_TemplateSort): the tree the sub-site templates are filed in (UpperId = parent sort, 0 at the top).
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_TemplateSort
	{
		/// <summary>
		/// GetModel, SelectByParentId and the paged list read this same column list; GetModel reads
		/// each column by name, so a new column must be added in both places.
		/// </summary>
		private const string Columns = "TemplateSortId, Name, UpperId, Code, SEQUENCE, IsPublic, CreateTime, CreateUserName, UpdateTime, UpdateUserName";

		/// <summary>Adds a sort; returns the number of rows added and sets model.TemplateSortId.</summary>
		public int Add(DTOWeb_TB_TemplateSort model)
		{
			// TemplateSortId is not inserted; it is overwritten with the id DBHelper.ExecuteInsert
			// returns. UpdateTime and UpdateUserName stay unwritten on add.
			model.TemplateSortId = DBHelper.ExecuteInsert(
				"insert into TB_TemplateSort (Name, UpperId, Code, SEQUENCE, IsPublic, CreateTime, CreateUserName) " +
				"values (@Name, @UpperId, @Code, @SEQUENCE, @IsPublic, @CreateTime, @CreateUserName)",
				"@Name", model.Name, "@UpperId", model.UpperId, "@Code", model.Code, "@SEQUENCE", model.SEQUENCE,
				"@IsPublic", model.IsPublic, "@CreateTime", model.CreateTime, "@CreateUserName", model.CreateUserName);
			// An id above 0 is reported as one row added; otherwise 0.
			return model.TemplateSortId > 0 ? 1 : 0;
		}

		/// <summary>Changes a sort; returns the number of rows changed.</summary>
		public int Update(DTOWeb_TB_TemplateSort model)
		{
			// UpperId is among the set fields, so an update can move a sort under another parent.
			// Creation time and user are kept as stored.
			return DBHelper.ExecuteNonQuery(
				"update TB_TemplateSort set Name = @Name, UpperId = @UpperId, Code = @Code, SEQUENCE = @SEQUENCE, IsPublic = @IsPublic, " +
				"UpdateTime = @UpdateTime, UpdateUserName = @UpdateUserName where TemplateSortId = @TemplateSortId",
				"@Name", model.Name, "@UpperId", model.UpperId, "@Code", model.Code, "@SEQUENCE", model.SEQUENCE, "@IsPublic", model.IsPublic,
				"@UpdateTime", model.UpdateTime, "@UpdateUserName", model.UpdateUserName, "@TemplateSortId", model.TemplateSortId);
		}

		public int Delete(int templateSortId)
		{
			// Only this row is deleted. Child sorts whose UpperId points to it, and templates
			// filed under it, are not removed by this statement.
			return DBHelper.ExecuteNonQuery("delete from TB_TemplateSort where TemplateSortId = @id", "@id", templateSortId);
		}

		public DTOWeb_TB_TemplateSort GetModel(int templateSortId)
		{
			DataTable table = DBHelper.ExecuteDataTable("select " + Columns + " from TB_TemplateSort where TemplateSortId = @id", "@id", templateSortId);
			// No matching row gives null rather than an empty model.
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_TemplateSort model = new DTOWeb_TB_TemplateSort();
			model.TemplateSortId = Convert.ToInt32(row["TemplateSortId"]);
			model.Name = Convert.ToString(row["Name"]);
			model.UpperId = Convert.ToInt32(row["UpperId"]);
			model.Code = Convert.ToString(row["Code"]);
			model.SEQUENCE = Convert.ToDecimal(row["SEQUENCE"]);
			model.IsPublic = Convert.ToInt32(row["IsPublic"]);
			// NULL times come back as DateTime.MinValue; Add never writes UpdateTime, so a sort
			// that was never updated reads that way.
			model.CreateTime = row.IsNull("CreateTime") ? DateTime.MinValue : Convert.ToDateTime(row["CreateTime"]);
			model.CreateUserName = Convert.ToString(row["CreateUserName"]);
			model.UpdateTime = row.IsNull("UpdateTime") ? DateTime.MinValue : Convert.ToDateTime(row["UpdateTime"]);
			model.UpdateUserName = Convert.ToString(row["UpdateUserName"]);
			return model;
		}

		/// <summary>The sort with the given id (column Name), e.g. the parent of another sort.</summary>
		public DataSet GetNameByUpperId(int templateSortId)
		{
			// Passing a sort's UpperId gives its parent's Name. An id that matches no sort gives a
			// table with no rows.
			return DBHelper.ExecuteDataSet("select TemplateSortId, Name from TB_TemplateSort where TemplateSortId = @id", "@id", templateSortId);
		}

		/// <summary>Whether a sort already has this code.</summary>
		public bool IsExitCode(string code)
		{
			// The check spans every sort at every level, not only siblings; any count above zero
			// means the code is in use.
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_TemplateSort where Code = @code", "@code", code)) > 0;
		}

		/// <summary>The sorts directly under parentId (0 gives the top sort), in their order.</summary>
		public DataSet SelectByParentId(int parentId)
		{
			// Not paged; siblings are ordered by SEQUENCE, then TemplateSortId.
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_TemplateSort where UpperId = @id order by SEQUENCE, TemplateSortId", "@id", parentId);
		}

		/// <summary>A page of the sorts under search.UpperID (only public ones when search.IsPublic is "1"); fills search.RecordCount.</summary>
		public DataSet GetTB_TemplateSortListPage(SearchTemplateSort search)
		{
			string where = " where UpperId = @UpperId";
			ArrayList args = new ArrayList();
			args.Add("@UpperId");
			// The parent filter is always applied; a non-numeric search.UpperID throws before any
			// query.
			args.Add(Convert.ToInt32(search.UpperID));
			// A null or empty IsPublic skips the filter. Otherwise the value is parsed to int and
			// matched exactly.
			if (search.IsPublic != null && search.IsPublic != "")
			{
				where += " and IsPublic = @IsPublic";
				args.Add("@IsPublic");
				args.Add(Convert.ToInt32(search.IsPublic));
			}
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_TemplateSort" + where, args.ToArray()));
			string sql = "select " + Columns + " from TB_TemplateSort" + where + " order by SEQUENCE, TemplateSortId";
			if (search.IsPagination)
				sql = DalPage.Limit(sql, args, search.CurrentPage, search.PageSize > 0 ? search.PageSize : 10);
			return DBHelper.ExecuteDataSet(sql, args.ToArray());
		}

		public int UpdateTB_TemplateSortSequence(DTOWeb_TB_TemplateSort model)
		{
			// Writes only SEQUENCE, leaving name, parent and flags as stored.
			return DBHelper.ExecuteNonQuery("update TB_TemplateSort set SEQUENCE = @SEQUENCE where TemplateSortId = @id",
				"@SEQUENCE", model.SEQUENCE, "@id", model.TemplateSortId);
		}
	}
}

// Back-ups of template texts (table TB_TemplatewebsiteBackup), one taken before each edit of a template.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_TemplatewebsiteBackup
	{
		/// <summary>
		/// GetModel and the per-row list both select exactly these columns.
		/// </summary>
		private const string Columns = "id, tableid, tablename, TemplateName, contentbackup, createname, createtime";

		/// <summary>Stores a back-up; returns the number of rows added.</summary>
		public int Add(DTOWeb_TB_TemplatewebsiteBackup dto)
		{
			return DBHelper.ExecuteNonQuery(
				"insert into TB_TemplatewebsiteBackup (tableid, tablename, TemplateName, contentbackup, createname, createtime) " +
				"values (@tableid, @tablename, @TemplateName, @contentbackup, @createname, @createtime)",
				"@tableid", Convert.ToInt32(dto.tableid), "@tablename", dto.tablename, "@TemplateName", dto.TemplateName,
				"@contentbackup", dto.contentbackup, "@createname", dto.createname, "@createtime", dto.createtime);
		}

		public int Delete(int id)
		{
			// Removes a single back-up by its own id.
			return DBHelper.ExecuteNonQuery("delete from TB_TemplatewebsiteBackup where id = @id", "@id", id);
		}

		public DTOWeb_TB_TemplatewebsiteBackup GetModel(int id)
		{
			DataTable table = DBHelper.ExecuteDataTable("select " + Columns + " from TB_TemplatewebsiteBackup where id = @id", "@id", id);
			// Returns null when no back-up has this id.
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_TemplatewebsiteBackup dto = new DTOWeb_TB_TemplatewebsiteBackup();
			dto.id = Convert.ToInt32(row["id"]);
			dto.tableid = Convert.ToString(row["tableid"]);
			dto.tablename = Convert.ToString(row["tablename"]);
			dto.TemplateName = Convert.ToString(row["TemplateName"]);
			dto.contentbackup = Convert.ToString(row["contentbackup"]);
			dto.createname = Convert.ToString(row["createname"]);
			// A NULL createtime comes back as DateTime.MinValue.
			dto.createtime = row.IsNull("createtime") ? DateTime.MinValue : Convert.ToDateTime(row["createtime"]);
			return dto;
		}

		/// <summary>The back-ups of one row of a table, newest first.</summary>
		public DataSet GetTB_TemplatewebsiteBackupByTableID(int tableid, string tablename)
		{
			// Both tableid and tablename must match, because the same tableid can appear under
			// different tablename values. id desc orders back-ups that share a createtime.
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_TemplatewebsiteBackup where tableid = @tableid and tablename = @tablename order by createtime desc, id desc",
				"@tableid", tableid, "@tablename", tablename);
		}
	}
}

// Members of DAOWeb_tb_Code: adding, changing and reading one entry of the disclosure code lists (tb_Code).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_tb_Code
	{
		/// <summary>Adds an entry; returns its new id.</summary>
		public int Add(DTOWeb_tb_Code dto)
		{
			return DBHelper.ExecuteInsert(
				"insert into tb_Code (name, code, listcode, parentid, sequence, type) values (@name, @code, @listcode, @parentid, @sequence, @type)",
				"@name", dto.name, "@code", dto.code, "@listcode", dto.listcode, "@parentid", dto.parentid, "@sequence", dto.sequence, "@type", dto.type);
		}

		/// <summary>Changes an entry; returns the rows changed.</summary>
		public int Update(DTOWeb_tb_Code dto)
		{
			return DBHelper.ExecuteNonQuery(
				"update tb_Code set name = @name, code = @code, listcode = @listcode, parentid = @parentid, sequence = @sequence, type = @type where id = @id",
				"@name", dto.name, "@code", dto.code, "@listcode", dto.listcode, "@parentid", dto.parentid, "@sequence", dto.sequence, "@type", dto.type, "@id", dto.id);
		}

		/// <summary>The entry with this id; an empty entry when there is none.</summary>
		public DTOWeb_tb_Code GetModel(int id)
		{
			DTOWeb_tb_Code dto = new DTOWeb_tb_Code();
			DataTable dt = DBHelper.ExecuteDataTable("select * from tb_Code where id = @id", "@id", id);
			if (dt.Rows.Count == 0)
				return dto;
			DataRow r = dt.Rows[0];
			dto.id = Convert.ToInt32(r["id"]);
			dto.name = Convert.ToString(r["name"]);
			dto.code = Convert.ToString(r["code"]);
			dto.listcode = Convert.ToString(r["listcode"]);
			dto.parentid = Convert.ToInt32(r["parentid"]);
			dto.sequence = Convert.ToInt32(r["sequence"]);
			dto.type = Convert.ToString(r["type"]);
			return dto;
		}
	}
}

// Contact persons of the departments (table TB_CONNECTOR): list, search, edit, order, and the account lookup in the directory's database.
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;
using MySqlConnector;

namespace DataAccess
{
	public partial class DAOWeb_TB_CONNECTOR
	{
		private string _connctionString;

		/// <summary>Connection string of the directory's database (GetCentralismUserInfoByAccount);
		/// when empty the site's own database is used.</summary>
		public string ConnctionString
		{
			get { return _connctionString; }
			set { _connctionString = value; }
		}

		public int Add(DTOWeb_TB_CONNECTOR dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_CONNECTOR (TC_NAME, TC_UID, TC_PASSWORD, TC_TEL, TC_MAIL, TC_SEQUENCE, TC_CONNEV, TC_ENTITY, SJ_ID, DATECREATED) values (@name, @uid, @pwd, @tel, @mail, @seq, @connev, @entity, @sj, @created)",
				"@name", dto.TC_NAME, "@uid", dto.TC_UID, "@pwd", dto.TC_PASSWORD, "@tel", dto.TC_TEL, "@mail", dto.TC_MAIL,
				"@seq", dto.TC_SEQUENCE, "@connev", dto.TC_CONNEV, "@entity", dto.TC_ENTITY, "@sj", dto.SJ_ID, "@created", dto.DATECREATED);
		}

		public int Update(DTOWeb_TB_CONNECTOR dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_CONNECTOR set TC_NAME=@name, TC_UID=@uid, TC_PASSWORD=@pwd, TC_TEL=@tel, TC_MAIL=@mail, TC_SEQUENCE=@seq, TC_CONNEV=@connev, TC_ENTITY=@entity, SJ_ID=@sj where TC_ID=@id",
				"@name", dto.TC_NAME, "@uid", dto.TC_UID, "@pwd", dto.TC_PASSWORD, "@tel", dto.TC_TEL, "@mail", dto.TC_MAIL,
				"@seq", dto.TC_SEQUENCE, "@connev", dto.TC_CONNEV, "@entity", dto.TC_ENTITY, "@sj", dto.SJ_ID, "@id", dto.TC_ID);
		}

		public int Delete(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_CONNECTOR where TC_ID=@id", "@id", id);
		}

		/// <summary>One contact person; an empty object when there is none.</summary>
		public DTOWeb_TB_CONNECTOR GetModel(int id)
		{
			DTOWeb_TB_CONNECTOR dto = new DTOWeb_TB_CONNECTOR();
			DataTable dt = DBHelper.ExecuteDataTable("select * from TB_CONNECTOR where TC_ID=@id", "@id", id);
			if (dt.Rows.Count == 0)
				return dto;
			DataRow r = dt.Rows[0];
			dto.TC_ID = Convert.ToInt32(r["TC_ID"]);
			dto.TC_NAME = Str(r["TC_NAME"]);
			dto.TC_UID = Str(r["TC_UID"]);
			dto.TC_PASSWORD = Str(r["TC_PASSWORD"]);
			dto.TC_TEL = Str(r["TC_TEL"]);
			dto.TC_MAIL = Str(r["TC_MAIL"]);
			dto.TC_SEQUENCE = r["TC_SEQUENCE"] == DBNull.Value ? 0 : Convert.ToInt32(r["TC_SEQUENCE"]);
			dto.TC_CONNEV = Str(r["TC_CONNEV"]);
			dto.TC_ENTITY = Str(r["TC_ENTITY"]);
			dto.SJ_ID = r["SJ_ID"] == DBNull.Value ? 0 : Convert.ToInt32(r["SJ_ID"]);
			if (r["DATECREATED"] != DBNull.Value)
				dto.DATECREATED = Convert.ToDateTime(r["DATECREATED"]);
			return dto;
		}

		/// <summary>One page of the contact persons whose department and name contain the search texts;
		/// fills search.RecordCount.</summary>
		public DataSet SelectView(SearchConnector search)
		{
			string where = " where TC_ENTITY like @dept and TC_NAME like @name";
			object[] p = { "@dept", "%" + (search.Dept ?? "") + "%", "@name", "%" + (search.Name ?? "") + "%" };
			search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_CONNECTOR" + where, p));
			int page = search.CurrentPage < 1 ? 1 : search.CurrentPage;
			return DBHelper.ExecuteDataSet("select * from TB_CONNECTOR" + where + " order by TC_SEQUENCE, TC_ID limit @offset, @size",
				"@dept", p[1], "@name", p[3], "@offset", (page - 1) * search.PageSize, "@size", search.PageSize);
		}

		/// <summary>One page of all contact persons in their order; count receives the number of all.</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, out int count)
		{
			count = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_CONNECTOR"));
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet("select * from TB_CONNECTOR order by TC_SEQUENCE, TC_ID limit @offset, @size",
				"@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}

		/// <summary>The contact persons of one department (SJ_ID), in their order.</summary>
		public DataSet SelectViewBySJ_ID(string deptId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_CONNECTOR where SJ_ID=@sj order by TC_SEQUENCE, TC_ID", "@sj", deptId);
		}

		/// <summary>Sets the order number of one contact person.</summary>
		public int UpdateSequence(string id, string sequence)
		{
			return DBHelper.ExecuteNonQuery("update TB_CONNECTOR set TC_SEQUENCE=@seq where TC_ID=@id", "@seq", Convert.ToInt32(sequence), "@id", Convert.ToInt32(id));
		}

		/// <summary>The directory's account (Account, Password, UserName, DeptID) with this login name,
		/// read from table CENTRALISM_USER of the database named by ConnctionString.</summary>
		public DataSet GetCentralismUserInfoByAccount(string account)
		{
			if (_connctionString == null || _connctionString == "")
				return DBHelper.ExecuteDataSet("select Account, Password, UserName, DeptID from CENTRALISM_USER where Account=@account", "@account", account);
			DataSet ds = new DataSet();
			using (MySqlConnection conn = new MySqlConnection(_connctionString))
			{
				conn.Open();
				MySqlCommand cmd = new MySqlCommand("select Account, Password, UserName, DeptID from CENTRALISM_USER where Account=@account", conn);
				cmd.Parameters.AddWithValue("@account", account);
				new MySqlDataAdapter(cmd).Fill(ds);
			}
			return ds;
		}

		private static string Str(object o)
		{
			return o == DBNull.Value ? "" : o.ToString();
		}
	}
}

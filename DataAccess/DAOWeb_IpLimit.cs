// IP address ranges of departments (table Web_IpLimit).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_IpLimit
	{
		private static object[] Args(DTOWeb_IpLimit m)
		{
			return new object[] { "@ip_id", m.ip_id, "@dept_id", m.dept_id, "@dept_name", m.dept_name, "@s_id", m.s_id, "@e_id", m.e_id,
				"@s_id_s", m.s_id_s, "@e_id_e", m.e_id_e, "@islimit", m.islimit };
		}

		/// <summary>Adds a range; returns the new ip_id.</summary>
		public int Add(DTOWeb_IpLimit m)
		{
			return DBHelper.ExecuteInsert("insert into Web_IpLimit (dept_id, dept_name, s_id, e_id, s_id_s, e_id_e, islimit) " +
				"values (@dept_id, @dept_name, @s_id, @e_id, @s_id_s, @e_id_e, @islimit)", Args(m));
		}

		/// <summary>Saves a range; returns the rows changed.</summary>
		public int Update(DTOWeb_IpLimit m)
		{
			return DBHelper.ExecuteNonQuery("update Web_IpLimit set dept_id = @dept_id, dept_name = @dept_name, s_id = @s_id, e_id = @e_id, " +
				"s_id_s = @s_id_s, e_id_e = @e_id_e, islimit = @islimit where ip_id = @ip_id", Args(m));
		}

		public int Delete(int ipId)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_IpLimit where ip_id = @id", "@id", ipId);
		}

		/// <summary>One range, or an empty one when the id is unknown.</summary>
		public DTOWeb_IpLimit GetModel(int ipId)
		{
			DTOWeb_IpLimit m = new DTOWeb_IpLimit();
			DataTable t = DBHelper.ExecuteDataTable("select * from Web_IpLimit where ip_id = @id", "@id", ipId);
			if (t.Rows.Count == 0)
				return m;
			DataRow r = t.Rows[0];
			m.ip_id = Convert.ToInt32(r["ip_id"]);
			m.dept_id = Convert.ToInt32(r["dept_id"]);
			m.dept_name = r["dept_name"].ToString();
			m.s_id = r["s_id"].ToString();
			m.e_id = r["e_id"].ToString();
			m.s_id_s = r["s_id_s"].ToString();
			m.e_id_e = r["e_id_e"].ToString();
			m.islimit = Convert.ToInt32(r["islimit"]);
			return m;
		}

		/// <summary>Page pageIndex (from 1) of the ranges matching the page's condition ("and dept_id='..'" or ""); total in recordCount.</summary>
		public DataSet GetList(int pageSize, int pageIndex, out int recordCount, string strWhere)
		{
			recordCount = 0;
			return DalPage.Query("select *", "from Web_IpLimit where 1=1 " + strWhere, "order by dept_id, s_id_s", new object[0], pageSize, pageIndex, ref recordCount);
		}
	}
}

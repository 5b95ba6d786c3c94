// Member of DAOWeb_Subject: the sections under a section code (the officials a district-head or party-secretary mailbox may be linked to).
using System;
using System.Data;

namespace DataAccess
{
	public partial class DAOWeb_Subject
	{
		/// <summary>Every section below the section with this code (not the section itself), level by level: id, name, ...</summary>
		public DataSet GetAllSubSubject(string code)
		{
			DataSet ds = GetSubtreeByCode(code);
			DataTable dt = ds.Tables[0];
			while (dt.Rows.Count > 0 && Convert.ToString(dt.Rows[0]["CODE"]) == code)
				dt.Rows.RemoveAt(0);
			return ds;
		}
	}
}

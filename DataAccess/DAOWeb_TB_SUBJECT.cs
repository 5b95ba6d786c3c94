// Subjects and their articles as the law picker of a proceeding reads them (TB_SUBJECT, Web_ContentSubject, Web_Content).
using System;
using System.Collections;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_SUBJECT
	{
		/// <summary>Every subject as sj_id, sj_name, in tree order.</summary>
		public DataSet GetcategoryFromTB_SUBJECT()
		{
			return DBHelper.ExecuteDataSet("select ID as sj_id, NAME as sj_name from TB_SUBJECT order by PARENTID, SEQUENCE, ID");
		}

		/// <summary>Articles (ct_id, ct_title) of subject sjId (every subject when empty) whose title contains key (any title when empty).</summary>
		public DataSet GetTitleSj_idFromTB_SUBJECT(string sjId, string key)
		{
			ArrayList args = new ArrayList();
			string sql = "select distinct c.contentID as ct_id, c.TITLE as ct_title from Web_Content c";
			string where = " where 1=1";
			if (sjId != "")
			{
				sql += " inner join Web_ContentSubject cs on cs.ContentID=c.contentID";
				where += " and cs.SubjectID=@sj";
				args.Add("@sj");
				args.Add(sjId);
			}
			if (key != "")
			{
				where += " and c.TITLE like @key";
				args.Add("@key");
				args.Add("%" + key + "%");
			}
			return DBHelper.ExecuteDataSet(sql + where + " order by c.contentID desc", args.ToArray());
		}
	}
}

// Statistics of the information sent in: per department (submitted, published, points from the sections' Fee) and per section (updates).
using System;
using System.Collections;
using System.Data;
using DataBase;

namespace Common
{
	public class Busi_InfoStatic
	{
		/// <summary>Per publishing department (DeptName, SubmitCount, PublishCount, Score) the articles created between
		/// the dates (either may be empty): placements sent in, those published (Check_Status 1), and the sum of the
		/// published placements' section Fee.</summary>
		public DataSet GetPublishInfoStat(string startDateTime, string endDateTime)
		{
			ArrayList args = new ArrayList();
			string sql = "select c.PublishDeptName as DeptName, count(*) as SubmitCount, " +
				"sum(case when cs.Check_Status = 1 then 1 else 0 end) as PublishCount, " +
				"sum(case when cs.Check_Status = 1 then s.Fee else 0 end) as Score " +
				"from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID " +
				"inner join TB_SUBJECT s on s.ID = cs.SubjectID where 1 = 1" + DateWhere("c.CREATETIME", startDateTime, endDateTime, args) +
				" group by c.PublishDeptName order by Score desc, PublishCount desc, c.PublishDeptName";
			return DBHelper.ExecuteDataSet(sql, args.ToArray());
		}

		/// <summary>Per section below the root (SubjectName, UpdateCount, LastUpdateTime): the published articles created
		/// between the dates (either may be empty) and the newest of them; sections without any come last with 0.</summary>
		public DataSet GetUpdateInfoStat(string startDateTime, string endDateTime)
		{
			ArrayList args = new ArrayList();
			string sql = "select s.ID as SubjectID, s.NAME as SubjectName, count(c.contentID) as UpdateCount, max(c.CREATETIME) as LastUpdateTime " +
				"from TB_SUBJECT s left join Web_ContentSubject cs on cs.SubjectID = s.ID and cs.Check_Status = 1 " +
				"left join Web_Content c on c.contentID = cs.ContentID" + DateWhere("c.CREATETIME", startDateTime, endDateTime, args) +
				" where s.PARENTID <> 0 group by s.ID, s.NAME order by UpdateCount desc, s.SEQUENCE, s.ID";
			return DBHelper.ExecuteDataSet(sql, args.ToArray());
		}

		private static string DateWhere(string column, string startDateTime, string endDateTime, ArrayList args)
		{
			string where = "";
			DateTime d;
			if (startDateTime != null && DateTime.TryParse(startDateTime.Trim(), out d))
			{
				where += " and " + column + " >= @begin";
				args.Add("@begin");
				args.Add(d.Date);
			}
			if (endDateTime != null && DateTime.TryParse(endDateTime.Trim(), out d))
			{
				where += " and " + column + " < @end";
				args.Add("@end");
				args.Add(d.Date.AddDays(1));
			}
			return where;
		}
	}
}

// Applications for disclosure of government information (table PublicApply): query by applicant, unit, date and content; one application by id.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_PublicApply
	{
		/// <summary>One application (all columns).</summary>
		public DataSet GetPublicApplyByID(int id)
		{
			return DBHelper.ExecuteDataSet("select * from PublicApply where id = @id", "@id", id);
		}

		private static DalWhere Where(string ciName, string coName, string beginTime, string endTime, string content, string isPerson)
		{
			DalWhere w = new DalWhere();
			w.Add("ci_name like concat('%', @ci, '%')", "@ci", ciName);
			w.Add("co_name like concat('%', @co, '%')", "@co", coName);
			DateTime? begin = DalPage.Date(beginTime);
			if (begin.HasValue)
				w.Add("CreateTime >= @begin", "@begin", begin.Value.Date);
			DateTime? end = DalPage.Date(endTime);
			if (end.HasValue)
				w.Add("CreateTime < @end", "@end", end.Value.Date.AddDays(1));
			w.Add("ContentDepict like concat('%', @content, '%')", "@content", content);
			w.Add("IsPerson = @isperson", "@isperson", isPerson);
			return w;
		}

		/// <summary>The applications matching the filters (empty filters are left out), newest first.</summary>
		public DataSet SelectByCI_NameAndCO_NameAndTimeAndContent(string ciName, string coName, string beginTime, string endTime, string content, string isPerson)
		{
			DalWhere w = Where(ciName, coName, beginTime, endTime, content, isPerson);
			return DBHelper.ExecuteDataSet("select * from PublicApply" + w.Sql + " order by CreateTime desc, id desc", w.Args());
		}

		/// <summary>Page pageIndex (from 1) of the applications matching the filters.</summary>
		public DataSet SelectByCI_NameAndCO_NameAndTimeAndContent(string ciName, string coName, string beginTime, string endTime, string content, string isPerson, int pageSize, int pageIndex)
		{
			DalWhere w = Where(ciName, coName, beginTime, endTime, content, isPerson);
			int count = 0;
			return DalPage.Query("select *", "from PublicApply" + w.Sql, "order by CreateTime desc, id desc", w.Args(), pageSize, pageIndex, ref count);
		}
	}
}

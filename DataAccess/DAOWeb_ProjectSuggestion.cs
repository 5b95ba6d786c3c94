// Suggestions sent in from the portal (table ProjectSuggestion): one, or those matching name, time and content.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_ProjectSuggestion
	{
		private const string Columns = "select id, name, content, currentStatus, suggestion, suggester, address, phone, email, isOpen, addTime";

		public DataSet Select(int id)
		{
			return DBHelper.ExecuteDataSet(Columns + " from ProjectSuggestion where id = @id", "@id", id);
		}

		private DalWhere Where(string name, string beginTime, string endTime, string content)
		{
			DalWhere w = new DalWhere();
			if (name != null && name.Trim() != "")
				w.Add("name like @name", "@name", (object)("%" + name.Trim() + "%"));
			if (content != null && content.Trim() != "")
				w.Add("content like @content", "@content", (object)("%" + content.Trim() + "%"));
			DateTime? begin = DalPage.Date(beginTime);
			if (begin != null)
				w.Add("addTime >= @begin", "@begin", begin.Value);
			DateTime? end = DalPage.Date(endTime);
			if (end != null)
				w.Add("addTime < @end", "@end", end.Value.Date.AddDays(1));
			return w;
		}

		/// <summary>The suggestions whose name and content contain the words given, sent between the dates given (each filter only when given).</summary>
		public DataSet SelectByNameAndTimeAndContent(string name, string beginTime, string endTime, string content)
		{
			DalWhere w = Where(name, beginTime, endTime, content);
			return DBHelper.ExecuteDataSet(Columns + " from ProjectSuggestion" + w.Sql + " order by addTime desc, id desc", w.Args());
		}

		/// <summary>Page pageIndex (from 1) of the same.</summary>
		public DataSet SelectByNameAndTimeAndContent(string name, string beginTime, string endTime, string content, int pageSize, int pageIndex)
		{
			DalWhere w = Where(name, beginTime, endTime, content);
			int count = 0;
			return DalPage.Query(Columns, "from ProjectSuggestion" + w.Sql, "order by addTime desc, id desc", w.Args(), pageSize, pageIndex, ref count);
		}
	}
}

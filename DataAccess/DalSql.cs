// Small helpers the DAOs share: a WHERE clause built from optional filters, and LIMIT paging with a count.
using System;
using System.Collections;
using System.Data;
using DataBase;

namespace DataAccess
{
	internal class DalWhere
	{
		private ArrayList _parts = new ArrayList();
		private ArrayList _args = new ArrayList();

		/// <summary>Adds a condition (with one parameter) only when the value is given.</summary>
		public DalWhere Add(string condition, string name, string value)
		{
			if (value != null && value.Trim() != "")
				Add(condition, name, (object)value.Trim());
			return this;
		}

		public DalWhere Add(string condition, string name, object value)
		{
			_parts.Add(condition);
			if (name != null)
			{
				_args.Add(name);
				_args.Add(value);
			}
			return this;
		}

		public DalWhere Add(string condition)
		{
			_parts.Add(condition);
			return this;
		}

		public string Sql
		{
			get { return _parts.Count == 0 ? "" : " where " + String.Join(" and ", (string[])_parts.ToArray(typeof(string))); }
		}

		public object[] Args(params object[] more)
		{
			ArrayList all = new ArrayList(_args);
			all.AddRange(more);
			return all.ToArray();
		}
	}

	internal static class DalPage
	{
		/// <summary>Runs "select ... from ... where ..." for page pageIndex (from 1) and returns the total row count by ref.</summary>
		public static DataSet Query(string select, string fromWhere, string orderBy, object[] args, int pageSize, int pageIndex, ref int recordCount)
		{
			recordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) " + fromWhere, args));
			if (pageSize <= 0)
				pageSize = 10;
			if (pageIndex < 1)
				pageIndex = 1;
			ArrayList all = new ArrayList(args);
			all.Add("@offset");
			all.Add((pageIndex - 1) * pageSize);
			all.Add("@size");
			all.Add(pageSize);
			return DBHelper.ExecuteDataSet(select + " " + fromWhere + " " + orderBy + " limit @offset, @size", all.ToArray());
		}

		/// <summary>Adds " limit @offset, @size" to sql for page pageIndex (from 1) of pageSize rows, with its two arguments.</summary>
		public static string Limit(string sql, ArrayList args, int pageIndex, int pageSize)
		{
			args.Add("@offset");
			args.Add(Math.Max(pageIndex - 1, 0) * pageSize);
			args.Add("@size");
			args.Add(pageSize);
			return sql + " limit @offset, @size";
		}

		public static DateTime? Date(string text)
		{
			DateTime d;
			if (text != null && DateTime.TryParse(text.Trim(), out d))
				return d;
			return null;
		}
	}
}

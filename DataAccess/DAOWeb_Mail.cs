// Letters written to mailboxes (table Web_Mail): search, read, delete.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_Mail
	{
		private static DalWhere QueryWhere(string beginTime, string endTime, string category, string name, string key)
		{
			DalWhere where = new DalWhere();
			DateTime? begin = DalPage.Date(beginTime);
			DateTime? end = DalPage.Date(endTime);
			if (begin.HasValue)
				where.Add("m.createTime >= @begin", "@begin", begin.Value);
			if (end.HasValue)
				where.Add("m.createTime < @end", "@end", end.Value.AddDays(1));
			where.Add("b.MailSortId = @sort", "@sort", category);
			where.Add("b.MailUser like @name", "@name", name == null || name.Trim() == "" ? null : "%" + name.Trim() + "%");
			where.Add("(m.title like @key or m.content like @key)", "@key", key == null || key.Trim() == "" ? null : "%" + key.Trim() + "%");
			return where;
		}

		private const string Columns = "select m.id, m.mailboxId, m.name, m.email, m.phone, m.title, m.createTime, b.MailUser, b.Dept";
		private const string From = "from Web_Mail m left join Web_Mailbox b on b.id = m.mailboxId";
		private const string Order = "order by m.createTime desc, m.id desc";

		/// <summary>The letters written between two dates to the mailboxes of a category whose owner's name contains name, with key in title or text.</summary>
		public DataSet Query(string beginTime, string endTime, string category, string name, string key)
		{
			DalWhere where = QueryWhere(beginTime, endTime, category, name, key);
			return DBHelper.ExecuteDataSet(Columns + " " + From + where.Sql + " " + Order, where.Args());
		}

		/// <summary>Page pageIndex (from 1) of the same letters.</summary>
		public DataSet Query(int pageSize, int pageIndex, string beginTime, string endTime, string category, string name, string key)
		{
			DalWhere where = QueryWhere(beginTime, endTime, category, name, key);
			int count = 0;
			return DalPage.Query(Columns, From + where.Sql, Order, where.Args(), pageSize, pageIndex, ref count);
		}

		/// <summary>One letter (name, email, phone, address, postCode, title, content).</summary>
		public DataSet Select(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_Mail where id = @id", "@id", id);
		}

		public int Delete(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_Mail where id = @id", "@id", id);
		}
	}
}

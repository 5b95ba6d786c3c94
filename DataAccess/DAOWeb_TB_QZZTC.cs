// Letters to the district mailboxes (table TB_QZZTC; wd_id 1 区长信箱 .. 5 我要推荐): a list filtered by mailbox and dates, one letter, its mail state, delete.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_QZZTC
	{
		private string _wdid;
		private string _begin;
		private string _eed;

		/// <summary>Mailbox the list keeps (wd_id); all when empty.</summary>
		public string Wdid
		{
			get { return _wdid; }
			set { _wdid = value; }
		}

		/// <summary>First day (qt_createtime) the list keeps; no limit when empty or not a date.</summary>
		public string Begin
		{
			get { return _begin; }
			set { _begin = value; }
		}

		/// <summary>Last day (qt_createtime, whole day) the list keeps; no limit when empty or not a date.</summary>
		public string Eed
		{
			get { return _eed; }
			set { _eed = value; }
		}

		private DalWhere Where()
		{
			DalWhere where = new DalWhere();
			where.Add("wd_id = @wd", "@wd", _wdid);
			DateTime? begin = DalPage.Date(_begin);
			DateTime? end = DalPage.Date(_eed);
			if (begin.HasValue)
				where.Add("qt_createtime >= @begin", "@begin", begin.Value.Date);
			if (end.HasValue)
				where.Add("qt_createtime < @end", "@end", end.Value.Date.AddDays(1));
			return where;
		}

		/// <summary>Page pageIndex (from 1) of the letters, newest first; the total comes back by ref.</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, ref int count)
		{
			DalWhere where = Where();
			return DalPage.Query("select *", "from TB_QZZTC" + where.Sql, "order by qt_createtime desc, qt_id desc", where.Args(), pageSize, pageIndex, ref count);
		}

		/// <summary>One letter.</summary>
		public DataSet GetAllByQT_ID(string qtId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_QZZTC where qt_id = @id", "@id", Convert.ToInt32(qtId));
		}

		/// <summary>Sets the mail state of a letter ("1": its notice was sent).</summary>
		public int UpdateStatus(string qtId, string status)
		{
			return DBHelper.ExecuteNonQuery("update TB_QZZTC set qt_status = @status where qt_id = @id", "@status", status, "@id", Convert.ToInt32(qtId));
		}

		public int Delete(int qtId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_QZZTC where qt_id = @id", "@id", qtId);
		}
	}
}

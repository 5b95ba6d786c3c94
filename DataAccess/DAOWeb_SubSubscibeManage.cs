// Sections open to subscription (TB_SUBJECT.IS_BOOK = 1) and their order (SUBSEQUENCE).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_SubSubscibeManage
	{
		// column 0 id, 1 NAME, 3 CODE, 17 SUBSEQUENCE: the subscription page reads them by position
		private const string Columns = "select ID as id, NAME, PARENTID, CODE, SEQUENCE, URL, DETAILURL, SUBJECT_DESC, DISPLAY_FLAG, ALLOW_FORUM, " +
			"IS_BOOK, NEED_WATERMARK, CREATE_TIME, CreateName, IndexTemplate, ListTemplate, DetailTemplate, SUBSEQUENCE from TB_SUBJECT where IS_BOOK = 1 " +
			"order by SUBSEQUENCE, ID";

		public DataSet SelectAllInfoSubject()
		{
			return DBHelper.ExecuteDataSet(Columns);
		}

		/// <summary>Page pageIndex (from 1) of the subscribable sections.</summary>
		public DataSet pagination(int pageSize, int pageIndex)
		{
			if (pageSize <= 0)
				pageSize = 10;
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet(Columns + " limit @offset, @size", "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}

		/// <summary>Opens a section to subscription; returns the rows matched.</summary>
		public int UpdateSubjectIS_BOOK(int id)
		{
			return DBHelper.ExecuteNonQuery("update TB_SUBJECT set IS_BOOK = 1 where ID = @id", "@id", id);
		}

		/// <summary>Closes a section to subscription; returns the rows matched.</summary>
		public int CancelInfoSubject(int id)
		{
			return DBHelper.ExecuteNonQuery("update TB_SUBJECT set IS_BOOK = 0 where ID = @id", "@id", id);
		}

		public int UpdateSubjectSequence(DTOWeb_Subject subject)
		{
			return DBHelper.ExecuteNonQuery("update TB_SUBJECT set SUBSEQUENCE = @seq where ID = @id", "@seq", subject.SUBSEQUENCE, "@id", subject.id);
		}
	}
}

// Link XML: the record of each day's run (table TB_INFOXML) and the published items of a day or date range that the XML lists.
using System;
using System.Data;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_INFOXML
	{
		public bool ExistsTB_INFOXML(DTOWeb_TB_INFOXML dto)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_INFOXML where IX_DATE = @d", "@d", dto.IX_DATE)) > 0;
		}

		public int insertTB_INFOXML(DTOWeb_TB_INFOXML dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_INFOXML (IX_DATE, IX_RESULT, IX_CREATETIME) values (@d, @r, @t)",
				"@d", dto.IX_DATE, "@r", dto.IX_RESULT, "@t", DateTime.Now);
		}

		public int UpdateTB_INFOXML(DTOWeb_TB_INFOXML dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_INFOXML set IX_RESULT = @r, IX_CREATETIME = @t where IX_DATE = @d",
				"@r", dto.IX_RESULT, "@t", DateTime.Now, "@d", dto.IX_DATE);
		}

		/// <summary>Page pageIndex (from 1) of the runs, newest day first: IX_ID, IX_DATE, IX_RESULT, IX_RESULTNAME, IX_CREATETIME.</summary>
		public DataSet GetAllInfoXmlLDS(int pageSize, int pageIndex)
		{
			return DBHelper.ExecuteDataSet("select IX_ID, IX_DATE, IX_RESULT, case IX_RESULT when '0' then '成功' else '失败' end as IX_RESULTNAME, IX_CREATETIME " +
				"from TB_INFOXML order by IX_DATE desc, IX_ID desc limit @offset, @size",
				"@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}

		public int SelectCount()
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_INFOXML"));
		}

		/// <summary>The where clause on a date column for the run: the day TrueDate, else from BeginDate to EndDate (both days included, either open).</summary>
		private static DalWhere DateWhere(DateRange dt, string column)
		{
			DalWhere where = new DalWhere();
			DateTime? begin, end;
			if (dt.TrueDate != null && dt.TrueDate != "")
			{
				begin = DalPage.Date(dt.TrueDate);
				end = begin;
			}
			else
			{
				begin = DalPage.Date(dt.BeginDate);
				end = DalPage.Date(dt.EndDate);
			}
			if (begin.HasValue)
				where.Add(column + " >= @begin", "@begin", begin.Value.Date);
			if (end.HasValue)
				where.Add(column + " < @end", "@end", end.Value.Date.AddDays(1));
			return where;
		}

		/// <summary>Published articles of the sections: ct_title, htmlfilepath ("/code/"), htmlfilename ("id.html"), ct_create_time.</summary>
		public DataSet GetXmlContentFromTb_contentAndtb_subject(DateRange dt)
		{
			DalWhere where = DateWhere(dt, "c.INSERTTIME").Add("cs.Check_Status = 1").Add("ifnull(c.FileType, '') <> 'bmdt'");
			return DBHelper.ExecuteDataSet("select c.contentID, c.TITLE as ct_title, concat('/', s.CODE, '/') as htmlfilepath, " +
				"concat(c.contentID, '.html') as htmlfilename, c.INSERTTIME as ct_create_time " +
				"from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID inner join TB_SUBJECT s on s.ID = cs.SubjectID" +
				where.Sql + " order by c.INSERTTIME, c.contentID", where.Args());
		}

		/// <summary>Public proceedings entered in the period (PR_TIME): pr_id, pr_name, PR_PROKIND, dt_name, pr_time.</summary>
		public DataSet GetXmlContentFromTB_PROCEEDING(DateRange dt)
		{
			DalWhere where = DateWhere(dt, "cast(PR_TIME as datetime)").Add("PR_ISPUBLIC = 1");
			return DBHelper.ExecuteDataSet("select PR_ID as pr_id, PR_NAME as pr_name, ifnull(PR_PROKIND, '') as PR_PROKIND, ifnull(DT_NAME, '') as dt_name, PR_TIME as pr_time " +
				"from TB_PROCEEDING" + where.Sql + " order by PR_ID", where.Args());
		}

		/// <summary>Government information entries of the period with their upper entry: ti_id, TI_NAME, tm_id, upperid, ti_uppername, TI_CREATETIME.</summary>
		public DataSet GetXmlContentFromviewtitle(DateRange dt)
		{
			DalWhere where = DateWhere(dt, "t.TI_CREATETIME").Add("ifnull(t.TI_DELETEFLAG, '0') <> '1'").Add("t.TI_UPPERID <> 0");
			return DBHelper.ExecuteDataSet("select t.TI_ID as ti_id, t.TI_NAME, t.TM_ID as tm_id, t.TI_UPPERID as upperid, ifnull(u.TI_NAME, '') as ti_uppername, t.TI_CREATETIME " +
				"from TB_TITLE t left join TB_TITLE u on u.TI_ID = t.TI_UPPERID" + where.Sql + " order by t.TI_ID", where.Args());
		}

		/// <summary>Department news (articles of type bmdt) of the period: contentid, title, publishdeptname, code, createtime.</summary>
		public DataSet GetBMDTXmlDs(DateRange dt)
		{
			DalWhere where = DateWhere(dt, "c.CREATETIME").Add("c.FileType = 'bmdt'");
			return DBHelper.ExecuteDataSet("select c.contentID as contentid, c.TITLE as title, ifnull(c.PublishDeptName, '') as publishdeptname, " +
				"ifnull((select s.CODE from Web_ContentSubject cs inner join TB_SUBJECT s on s.ID = cs.SubjectID where cs.ContentID = c.contentID order by cs.ID limit 1), '') as code, " +
				"c.CREATETIME as createtime from Web_Content c" + where.Sql + " order by c.CREATETIME, c.contentID", where.Args());
		}
	}
}

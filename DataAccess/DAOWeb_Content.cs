// Articles (table Web_Content), placed in sections through Web_ContentSubject, attachments in Web_Pubattach.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_Content
	{
		private string _loginDeptId;
		private string _loginUid;

		/// <summary>Department (orgDn) of the signed-in user; when set, Search lists only that department's articles.</summary>
		public string LoginDeptId
		{
			get { return _loginDeptId; }
			set { _loginDeptId = value; }
		}

		/// <summary>User name of the signed-in user.</summary>
		public string LoginUid
		{
			get { return _loginUid; }
			set { _loginUid = value; }
		}

		/// <summary>One article by its id (first column contentID, second TITLE).</summary>
		public DataSet GetContentBycontentID(int contentID)
		{
			return DBHelper.ExecuteDataSet("select * from Web_Content where contentID = @id", "@id", contentID);
		}

		public DTOWeb_Content GetModelByWeb_Content(int contentID)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from Web_Content where contentID = @id", "@id", contentID);
			if (table.Rows.Count == 0)
				return null;
			return new DTOWeb_Content(table.Rows[0]);
		}

		/// <summary>Articles whose extField holds the given id (notices of one accept spot).</summary>
		public DataSet GetContentByexField(int extField)
		{
			return DBHelper.ExecuteDataSet("select * from Web_Content where extField = @ext", "@ext", extField.ToString());
		}

		/// <summary>Published articles of the section with the given code.</summary>
		public DataSet GetContentBySubjectCode(string subjectCode)
		{
			return DBHelper.ExecuteDataSet(
				"select c.* from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID " +
				"inner join TB_SUBJECT s on s.id = cs.SubjectID where s.CODE = @code and cs.Check_Status = 1 " +
				"order by c.SEQUENCE desc, c.SEQUENCEDate desc, c.contentID desc", "@code", subjectCode);
		}

		/// <summary>The sections an article is placed in, with their code and detail page (detailurl, code).</summary>
		public DataSet GetContentSubjectByID(string contentID)
		{
			return DBHelper.ExecuteDataSet(
				"select cs.ContentID, cs.SubjectID, s.CODE as code, s.NAME as name, s.DETAILURL as detailurl " +
				"from Web_ContentSubject cs inner join TB_SUBJECT s on s.id = cs.SubjectID where cs.ContentID = @id",
				"@id", Convert.ToInt32(contentID));
		}

		/// <summary>Number of articles placed in the section with the given code.</summary>
		public int GetdsCount(string subjectCode)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar(
				"select count(*) from Web_ContentSubject cs inner join TB_SUBJECT s on s.id = cs.SubjectID where s.CODE = @code",
				"@code", subjectCode));
		}

		/// <summary>Number of published articles of the section whose static page is still to be (re)generated.</summary>
		public int GetIsCrearHtmlStatueCount(string subjectCode)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar(
				"select count(*) from Web_ContentSubject cs inner join TB_SUBJECT s on s.id = cs.SubjectID " +
				"where s.CODE = @code and cs.Check_Status = 1 and cs.IsCreateHtml = 0", "@code", subjectCode));
		}

		/// <summary>Published articles of a section that carry an image: pubattachid, contentid, title.</summary>
		public DataSet GetindexContentByCode(string subjectCode)
		{
			return DBHelper.ExecuteDataSet(
				"select c.contentID as contentid, c.TITLE as title, " +
				"(select min(p.pubattachID) from Web_Pubattach p where p.TABLENAME = 'Content' and p.TABLEID = c.contentID " +
				" and p.CONTENTTYPE like 'image/%') as pubattachid " +
				"from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID " +
				"inner join TB_SUBJECT s on s.id = cs.SubjectID where s.CODE = @code and cs.Check_Status = 1 " +
				"and exists (select 1 from Web_Pubattach p where p.TABLENAME = 'Content' and p.TABLEID = c.contentID and p.CONTENTTYPE like 'image/%') " +
				"order by c.SEQUENCE desc, c.SEQUENCEDate desc, c.contentID desc", "@code", subjectCode);
		}

		/// <summary>The newest focus articles with a picture, for the flash news XML: caption, video, smallimage, contentid.</summary>
		public DataSet GetContentPubattch_CreateXML(string count)
		{
			return DBHelper.ExecuteDataSet(
				"select c.contentID as contentid, c.TITLE as caption, ifnull(c.URL, '') as video, ifnull(p.FILEPATH, p.FILENAME) as smallimage " +
				"from Web_Content c inner join Web_Pubattach p on p.pubattachID = " +
				"(select min(x.pubattachID) from Web_Pubattach x where x.TABLENAME = 'Content' and x.TABLEID = c.contentID and x.CONTENTTYPE like 'image/%') " +
				"where c.FOCUS_FLAG = 1 order by c.SEQUENCE desc, c.SEQUENCEDate desc, c.contentID desc limit @n",
				"@n", Convert.ToInt32(count));
		}

		/// <summary>Articles inserted between two dates (column contentid), for regenerating their pages.</summary>
		public DataSet SearchByDate(string beginDate, string endDate)
		{
			DalWhere where = new DalWhere();
			DateTime? begin = DalPage.Date(beginDate);
			DateTime? end = DalPage.Date(endDate);
			if (begin.HasValue)
				where.Add("c.INSERTTIME >= @begin", "@begin", begin.Value);
			if (end.HasValue)
				where.Add("c.INSERTTIME < @end", "@end", end.Value.AddDays(1));
			return DBHelper.ExecuteDataSet("select c.contentID as contentid, c.TITLE from Web_Content c" + where.Sql + " order by c.contentID", where.Args());
		}

		/// <summary>
		/// What static page generation needs. Table 0: the published article placements that match
		/// (contentID, SubjectID, code, DirectoryName, DETAILURL, TITLE, ..., every Web_Content column);
		/// table 1: the attachments of those articles (without the binary). Every filter is optional:
		/// section id, insert date range, article id range.
		/// </summary>
		public DataSet SearchCreateHtml(string subjectId, string beginDate, string endDate, string startId, string endId)
		{
			DalWhere where = new DalWhere();
			where.Add("cs.Check_Status = 1");
			int n;
			if (subjectId != null && Int32.TryParse(subjectId.Trim(), out n))
				where.Add("cs.SubjectID = @sid", "@sid", n);
			DateTime? begin = DalPage.Date(beginDate);
			DateTime? end = DalPage.Date(endDate);
			if (begin.HasValue)
				where.Add("c.INSERTTIME >= @begin", "@begin", begin.Value);
			if (end.HasValue)
				where.Add("c.INSERTTIME < @end", "@end", end.Value.AddDays(1));
			if (startId != null && Int32.TryParse(startId.Trim(), out n))
				where.Add("c.contentID >= @startId", "@startId", n);
			if (endId != null && Int32.TryParse(endId.Trim(), out n))
				where.Add("c.contentID <= @endId", "@endId", n);
			string from = " from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID " +
				"inner join TB_SUBJECT s on s.id = cs.SubjectID" + where.Sql;
			object[] args = where.Args();
			DataSet ds = DBHelper.ExecuteDataSet(
				"select c.*, cs.SubjectID, s.CODE as code, s.NAME as SubjectName, s.DirectoryName, s.DETAILURL" + from +
				" order by cs.SubjectID, c.contentID", args);
			DataTable attach = DBHelper.ExecuteDataTable(
				"select p.pubattachID, p.TABLEID, p.FILENAME, p.CONTENTTYPE, p.CONTENTSIZE, p.FILEPATH from Web_Pubattach p " +
				"where p.TABLENAME = 'Content' and p.TABLEID in (select c.contentID" + from + ") order by p.TABLEID, p.pubattachID", args);
			ds.Tables[0].TableName = "Content";
			attach.TableName = "Pubattach";
			ds.Tables.Add(attach.Copy());
			return ds;
		}

		/// <summary>
		/// Page pageIndex (from 1) of the articles matching the search, one row each with the section it is
		/// placed in (SubjectID, code, detailurl); the total comes back in recordCount.
		/// publishTime / expireTime bound the publish period, categoryId is a section id, keyword matches title or keywords.
		/// </summary>
		public DataSet Search(string publishTime, string expireTime, string categoryId, string keyword, int pageSize, int pageIndex, ref int recordCount)
		{
			DalWhere where = new DalWhere();
			DateTime? begin = DalPage.Date(publishTime);
			DateTime? end = DalPage.Date(expireTime);
			if (begin.HasValue)
				where.Add("c.StartTIME >= @begin", "@begin", begin.Value);
			if (end.HasValue)
				where.Add("c.StartTIME < @end", "@end", end.Value.AddDays(1));
			int n;
			string placement = "select min(x.ID) from Web_ContentSubject x where x.ContentID = c.contentID";
			if (categoryId != null && Int32.TryParse(categoryId.Trim(), out n))
			{
				placement += " and x.SubjectID = @sid";
				where.Add("cs.SubjectID = @sid", "@sid", n);
			}
			if (keyword != null && keyword.Trim() != "")
				where.Add("(c.TITLE like @kw or c.KEYWORDS like @kw)", "@kw", (object)("%" + keyword.Trim() + "%"));
			if (_loginDeptId != null && _loginDeptId != "")
				where.Add("c.PublishDeptID = @dept", "@dept", (object)_loginDeptId);
			string from = "from Web_Content c inner join Web_ContentSubject cs on cs.ID = (" + placement + ") " +
				"left join TB_SUBJECT s on s.ID = cs.SubjectID" + where.Sql;
			return DalPage.Query("select c.*, cs.SubjectID, s.CODE as code, s.DETAILURL as detailurl", from,
				"order by c.INSERTTIME desc, c.contentID desc", where.Args(), pageSize, pageIndex, ref recordCount);
		}

		/// <summary>Saves the sort number of an article.</summary>
		public int UpdateContentSequence(DTOWeb_Content content)
		{
			return DBHelper.ExecuteNonQuery("update Web_Content set SEQUENCE = @seq where contentID = @id",
				"@seq", content.SEQUENCE, "@id", content.contentID);
		}
	}
}

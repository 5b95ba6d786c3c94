// Saving and deleting articles: the Web_Content row, its sections (Web_ContentSubject) and attachments (Web_Pubattach, files under upload/).
using System;
using System.Collections;
using System.Data;
using System.IO;
using Common.HtmlGenerate;
using DataBase;
using DataCommon;

namespace Common
{
	public partial class Busi_Content
	{
		/// <summary>
		/// Each Busi_Content has its own upload helper, which writes attachment files and maps
		/// stored paths back to physical files when they are deleted.
		/// </summary>
		private Busi_UploadHelp _uploadHelp = new Busi_UploadHelp();

		/// <summary>Writes the attachments' files (and thumbnails when IsThumbnail is set).</summary>
		public Busi_UploadHelp UploadHelp
		{
			get { return _uploadHelp; }
		}

		/// <summary>
		/// Both the insert and the update build their SQL from this list, so each column here needs
		/// a matching "@" pair in ContentArgs.
		/// </summary>
		private const string ContentColumns =
			"TITLE, SubTITLE, CONTENT, URL, SOURCE, KEYWORDS, Memo, StartTIME, EndTIME, CREATETIME, INSERTTIME, UpdateTime, " +
			"FOCUS_FLAG, SEQUENCE, SEQUENCEDate, UIWebDate, AuthorId, AuthorName, PublishDeptID, PublishDeptName, PublishUserID, " +
			"FileNo, FileName, FileType, OpenType, RecordType, SerialNo, IndexNo, ContentMotif, ITB, Style, NEWSKIND, " +
			"MainTitleColor, MainTitleSize, SubTitleColor, SubTitleSize, LinkWithMainTitle, extField";

		/// <summary>
		/// An unset DateTime (MinValue) is stored as NULL. For example, an article whose EndTIME
		/// was never set gets a NULL end time.
		/// </summary>
		private static object Date(DateTime value)
		{
			if (value == DateTime.MinValue)
				return DBNull.Value;
			return value;
		}

		/// <summary>Name, value pairs of every column of ContentColumns.</summary>
		private static ArrayList ContentArgs(DTOWeb_Content c)
		{
			object[] args = {
				"@TITLE", c.TITLE, "@SubTITLE", c.SubTITLE, "@CONTENT", c.CONTENT, "@URL", c.URL, "@SOURCE", c.SOURCE,
				"@KEYWORDS", c.KEYWORDS, "@Memo", c.Memo, "@StartTIME", Date(c.StartTIME), "@EndTIME", Date(c.EndTIME),
				"@CREATETIME", Date(c.CREATETIME), "@INSERTTIME", Date(c.INSERTTIME), "@UpdateTime", Date(c.UpdateTime),
				"@FOCUS_FLAG", c.FOCUS_FLAG, "@SEQUENCE", c.SEQUENCE, "@SEQUENCEDate", Date(c.SEQUENCEDate), "@UIWebDate", Date(c.UIWebDate),
				"@AuthorId", c.AuthorId, "@AuthorName", c.AuthorName, "@PublishDeptID", c.PublishDeptID, "@PublishDeptName", c.PublishDeptName,
				"@PublishUserID", c.PublishUserID, "@FileNo", c.FileNo, "@FileName", c.FileName, "@FileType", c.FileType,
				"@OpenType", c.OpenType, "@RecordType", c.RecordType, "@SerialNo", c.SerialNo, "@IndexNo", c.IndexNo,
				"@ContentMotif", c.ContentMotif, "@ITB", c.ITB, "@Style", c.Style, "@NEWSKIND", c.NEWSKIND,
				"@MainTitleColor", c.MainTitleColor, "@MainTitleSize", c.MainTitleSize, "@SubTitleColor", c.SubTitleColor,
				"@SubTitleSize", c.SubTitleSize, "@LinkWithMainTitle", c.LinkWithMainTitle, "@extField", c.extField };
			// Returned as an ArrayList so UpdateContent can append @contentID before calling
			// ToArray.
			return new ArrayList(args);
		}

		/// <summary>The distinct section ids of a comma list ("3,5,3" gives 3 and 5).</summary>
		public static ArrayList SubjectIds(string subjectIDs)
		{
			ArrayList ids = new ArrayList();
			// A null list counts as empty, so the method returns no ids.
			foreach (string part in (subjectIDs ?? "").Split(','))
			{
				int id;
				// Blank, non-numeric and repeated parts are dropped. For example, " 3, x,5,3"
				// gives 3 and 5.
				if (int.TryParse(part.Trim(), out id) && !ids.Contains(id))
					ids.Add(id);
			}
			return ids;
		}

		private ISQLCommandExecutive InsertPubattachCommand(DTOWeb_Pubattach p, int contentID)
		{
			// An empty table name becomes "Content", which DeleteContent and GetContentPubattach
			// filter on.
			if (p.TABLENAME == null || p.TABLENAME == "")
				p.TABLENAME = "Content";
			p.TABLEID = contentID;
			// The file is written here, while the command is built and before the transaction
			// runs. AddFile sets FILEPATH, which the insert below reads, so it must come first.
			// When BINARY is null, AddFile leaves FILEPATH as it was given.
			_uploadHelp.AddFile(p);
			return DBHelper.Command(
				"insert into Web_Pubattach (TABLENAME, TABLEID, FILENAME, CONTENTTYPE, CONTENTSIZE, UPLOADTIME, `BINARY`, FILEPATH) " +
				"values (@t, @id, @name, @type, @size, @time, @bin, @path)",
				"@t", p.TABLENAME, "@id", contentID, "@name", p.FILENAME, "@type", p.CONTENTTYPE, "@size", p.CONTENTSIZE,
				"@time", Date(p.UPLOADTIME == DateTime.MinValue ? DateTime.Now : p.UPLOADTIME), "@bin", p.BINARY, "@path", p.FILEPATH);
		}

		/// <summary>
		/// Adds the article in each section of subjectIDs (not yet audited nor approved) with its attachments; sets
		/// content.contentID. Returns 1, or 0 when no section is given or the sections/attachments could not be saved
		/// (the article row is then removed again).
		/// </summary>
		public int InsertContent(DTOWeb_Content content, string subjectIDs, ArrayList pubattach)
		{
			ArrayList ids = SubjectIds(subjectIDs);
			if (ids.Count == 0)
				return 0;
			ArrayList args = ContentArgs(content);
			// The column list is turned into parameter names. "TITLE, SubTITLE" loses its spaces
			// to become "TITLE,SubTITLE", each comma becomes ", @", and a leading "@" gives
			// "@TITLE, @SubTITLE".
			string values = "@" + ContentColumns.Replace(" ", "").Replace(",", ", @");
			// The article row is inserted outside the transaction so that its new id is known to
			// the section and attachment commands.
			content.contentID = DBHelper.ExecuteInsert("insert into Web_Content (" + ContentColumns + ") values (" + values + ")", args.ToArray());
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			foreach (int sid in ids)
				tran.AddCommand(DBHelper.Command(
					"insert into Web_ContentSubject (ContentID, SubjectID, Audit_Status, Check_Status, IsCreateHtml) values (@cid, @sid, 0, 0, 0)",
					"@cid", content.contentID, "@sid", sid));
			if (pubattach != null)
				foreach (DTOWeb_Pubattach p in pubattach)
					tran.AddCommand(InsertPubattachCommand(p, content.contentID));
			if (tran.Execute())
				return 1;
			// When the sections or attachments fail, the article row is removed so no article is
			// left without sections.
			DBHelper.ExecuteNonQuery("delete from Web_Content where contentID = @id", "@id", content.contentID);
			return 0;
		}

		/// <summary>
		/// Saves the article (its insert time and publisher stay as they were), places it in exactly the sections of subjectIDs (new ones start unaudited; a returned one,
		/// Audit_Status 2, goes back to 0 for review), deletes the attachments of delPubattach (by pubattachID) and adds
		/// those of pubattach. Returns 1, or 0 when no section is given or the changes could not be saved.
		/// </summary>
		public int UpdateContent(DTOWeb_Content content, string subjectIDs, ArrayList pubattach, ArrayList delPubattach)
		{
			ArrayList ids = SubjectIds(subjectIDs);
			if (ids.Count == 0)
				return 0;
			ArrayList args = ContentArgs(content);
			string set = "";
			// The set clause leaves out the insert time and the publisher columns. Their
			// parameters are still passed, but the statement does not use them.
			foreach (string column in ContentColumns.Replace(" ", "").Split(','))
				if (column != "INSERTTIME" && column != "PublishDeptID" && column != "PublishDeptName" && column != "PublishUserID")
					set += (set == "" ? "" : ", ") + column + " = @" + column;
			// The id parameter is appended after the column pairs for the where clause.
			args.Add("@contentID");
			args.Add(content.contentID);
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(DBHelper.Command("update Web_Content set " + set + " where contentID = @contentID", args.ToArray()));

			// The current placements are read before the transaction runs, so the differences
			// below are computed against the stored state.
			DataTable placed = DBHelper.ExecuteDataTable("select SubjectID from Web_ContentSubject cs where cs.ContentID = @id", "@id", content.contentID);
			ArrayList old = new ArrayList();
			foreach (DataRow row in placed.Rows)
				old.Add(Convert.ToInt32(row["SubjectID"]));
			// Placements are changed by difference. For example, old {3,5} and new {5,7} delete 3
			// and insert 7, while 5 keeps its audit and approval states.
			foreach (int sid in old)
				if (!ids.Contains(sid))
					tran.AddCommand(DBHelper.Command("delete from Web_ContentSubject where ContentID = @cid and SubjectID = @sid", "@cid", content.contentID, "@sid", sid));
			foreach (int sid in ids)
				if (!old.Contains(sid))
					tran.AddCommand(DBHelper.Command(
						"insert into Web_ContentSubject (ContentID, SubjectID, Audit_Status, Check_Status, IsCreateHtml) values (@cid, @sid, 0, 0, 0)",
						"@cid", content.contentID, "@sid", sid));
			// A returned placement (Audit_Status 2) goes back to 0 so it is reviewed again.
			tran.AddCommand(DBHelper.Command("update Web_ContentSubject set Audit_Status = 0 where ContentID = @cid and Audit_Status = 2",
				"@cid", content.contentID));
			// Every placement is marked so its page is generated again.
			tran.AddCommand(DBHelper.Command("update Web_ContentSubject set IsCreateHtml = 0 where ContentID = @cid", "@cid", content.contentID));

			ArrayList oldFiles = new ArrayList();
			if (delPubattach != null)
				foreach (DTOWeb_Pubattach p in delPubattach)
				{
					// The path is read before the delete is queued. TABLEID limits the lookup to
					// this article's attachments. When no row matches, no file is removed, but the
					// delete command is still added.
					object path = DBHelper.ExecuteScalar("select FILEPATH from Web_Pubattach where pubattachID = @id and TABLEID = @cid",
						"@id", p.pubattachID, "@cid", content.contentID);
					if (path != null)
						oldFiles.Add(path.ToString());
					tran.AddCommand(DBHelper.Command("delete from Web_Pubattach where pubattachID = @id and TABLEID = @cid", "@id", p.pubattachID, "@cid", content.contentID));
				}
			if (pubattach != null)
				foreach (DTOWeb_Pubattach p in pubattach)
					tran.AddCommand(InsertPubattachCommand(p, content.contentID));
			// When the transaction fails, no file or page is touched.
			if (!tran.Execute())
				return 0;
			// Old files are removed only after the commit, so a failed save keeps them.
			foreach (string path in oldFiles)
				DeleteFile(path);
			// Generated detail pages are removed only for sections the article has left. A section
			// whose CODE is not found is skipped.
			SitePages pages = new SitePages(false);
			foreach (int sid in old)
				if (!ids.Contains(sid))
				{
					object code = DBHelper.ExecuteScalar("select CODE from TB_SUBJECT where ID = @id", "@id", sid);
					if (code != null)
						pages.DeleteDetail(code.ToString(), content.contentID);
				}
			return 1;
		}

		private void DeleteFile(string relativePath)
		{
			// Blank paths are ignored.
			if (relativePath == null || relativePath.Trim() == "")
				return;
			string file = _uploadHelp.GetFilePath(relativePath);
			if (File.Exists(file))
				File.Delete(file);
			string name = Path.GetFileName(file);
			// The thumbnail that AddFile may write beside the picture, named with SmallPrefix, is
			// removed too.
			string small = Path.Combine(Path.GetDirectoryName(file), Busi_UploadHelp.SmallPrefix + name);
			if (File.Exists(small))
				File.Delete(small);
		}

		/// <summary>
		/// Deletes the article with its sections, attachments (rows and files) and generated pages. Returns 1, or 0 when
		/// there is no such article or the delete failed.
		/// </summary>
		public int DeleteContent(int contentID)
		{
			// The existence check lets a missing article return 0 before anything is queued.
			if (Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from Web_Content where contentID = @id", "@id", contentID)) == 0)
				return 0;
			// Attachment paths are read before their rows go, because the files are deleted only
			// after the commit.
			DataTable files = DBHelper.ExecuteDataTable("select FILEPATH from Web_Pubattach where TABLENAME = 'Content' and TABLEID = @id", "@id", contentID);
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			// Section and attachment rows are deleted before the article row, all in one
			// transaction.
			tran.AddCommand(DBHelper.Command("delete from Web_ContentSubject where ContentID = @id", "@id", contentID));
			tran.AddCommand(DBHelper.Command("delete from Web_Pubattach where TABLENAME = 'Content' and TABLEID = @id", "@id", contentID));
			tran.AddCommand(DBHelper.Command("delete from Web_Content where contentID = @id", "@id", contentID));
			if (!tran.Execute())
				return 0;
			foreach (DataRow row in files.Rows)
				DeleteFile(Convert.ToString(row["FILEPATH"]));
			// Recorded static pages of the main site, the e-government site and the sub-websites
			// are removed.
			StaticPage.DeleteRecorded(contentID, StaticPage.KindMain, StaticPage.KindEgov, StaticPage.KindSubWebSite);
			return 1;
		}

		/// <summary>The article's attachments (pubattachID, FILENAME, CONTENTTYPE, CONTENTSIZE, UPLOADTIME, FILEPATH), without their bytes.</summary>
		public DataSet GetContentPubattach(int contentID)
		{
			// The BINARY column is not selected, so attachment bytes are not loaded.
			return DBHelper.ExecuteDataSet(
				"select pubattachID, TABLENAME, TABLEID, FILENAME, CONTENTTYPE, CONTENTSIZE, UPLOADTIME, FILEPATH from Web_Pubattach " +
				"where TABLENAME = 'Content' and TABLEID = @id order by pubattachID", "@id", contentID);
		}
	}
}

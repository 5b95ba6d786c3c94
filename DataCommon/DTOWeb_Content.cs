// An article (table Web_Content).
using System;
using System.Data;

namespace DataCommon
{
	public partial class DTOWeb_Content
	{
		/// <summary>
		/// The parameterless constructor leaves every string null, every int 0 and every DateTime
		/// at DateTime.MinValue, so a DTO built field by field must have each value the SQL needs
		/// set explicitly.
		/// </summary>
		public DTOWeb_Content()
		{
		}

		/// <summary>Fills the DTO from a row whose columns carry the property names.</summary>
		public DTOWeb_Content(DataRow row)
		{
			// Each property is read from the column of the same name through the DtoRow helper
			// that matches its type. The result set must use these column names exactly as
			// spelled, including mixed cases such as SubTITLE, SEQUENCEDate and UIWebDate.
			this.contentID = DtoRow.Int(row, "contentID");
			this.TITLE = DtoRow.Str(row, "TITLE");
			this.SubTITLE = DtoRow.Str(row, "SubTITLE");
			this.CONTENT = DtoRow.Str(row, "CONTENT");
			this.URL = DtoRow.Str(row, "URL");
			this.SOURCE = DtoRow.Str(row, "SOURCE");
			this.KEYWORDS = DtoRow.Str(row, "KEYWORDS");
			this.Memo = DtoRow.Str(row, "Memo");
			// The five time columns and SEQUENCEDate and UIWebDate go through DtoRow.Date into
			// non-nullable DateTime properties, so whatever that helper returns for a missing or
			// NULL value is what these properties hold.
			this.StartTIME = DtoRow.Date(row, "StartTIME");
			this.EndTIME = DtoRow.Date(row, "EndTIME");
			this.CREATETIME = DtoRow.Date(row, "CREATETIME");
			this.INSERTTIME = DtoRow.Date(row, "INSERTTIME");
			this.UpdateTime = DtoRow.Date(row, "UpdateTime");
			this.FOCUS_FLAG = DtoRow.Int(row, "FOCUS_FLAG");
			this.SEQUENCE = DtoRow.Int(row, "SEQUENCE");
			this.SEQUENCEDate = DtoRow.Date(row, "SEQUENCEDate");
			this.UIWebDate = DtoRow.Date(row, "UIWebDate");
			// AuthorId is read as a string, while PublishDeptID and PublishUserID are read as
			// ints, so the author and publisher ids are different kinds of value.
			this.AuthorId = DtoRow.Str(row, "AuthorId");
			this.AuthorName = DtoRow.Str(row, "AuthorName");
			this.PublishDeptID = DtoRow.Int(row, "PublishDeptID");
			this.PublishDeptName = DtoRow.Str(row, "PublishDeptName");
			this.PublishUserID = DtoRow.Int(row, "PublishUserID");
			this.FileNo = DtoRow.Str(row, "FileNo");
			this.FileName = DtoRow.Str(row, "FileName");
			this.FileType = DtoRow.Str(row, "FileType");
			this.OpenType = DtoRow.Str(row, "OpenType");
			this.RecordType = DtoRow.Str(row, "RecordType");
			this.SerialNo = DtoRow.Str(row, "SerialNo");
			this.IndexNo = DtoRow.Str(row, "IndexNo");
			this.ContentMotif = DtoRow.Str(row, "ContentMotif");
			this.ITB = DtoRow.Str(row, "ITB");
			this.Style = DtoRow.Str(row, "Style");
			this.NEWSKIND = DtoRow.Str(row, "NEWSKIND");
			// Title colours are strings and title sizes are ints; LinkWithMainTitle is also an
			// int.
			this.MainTitleColor = DtoRow.Str(row, "MainTitleColor");
			this.MainTitleSize = DtoRow.Int(row, "MainTitleSize");
			this.SubTitleColor = DtoRow.Str(row, "SubTitleColor");
			this.SubTitleSize = DtoRow.Int(row, "SubTitleSize");
			this.LinkWithMainTitle = DtoRow.Int(row, "LinkWithMainTitle");
			this.extField = DtoRow.Str(row, "extField");
		}

		public int contentID { get; set; }
		public string TITLE { get; set; }
		public string SubTITLE { get; set; }
		public string CONTENT { get; set; }
		public string URL { get; set; }
		public string SOURCE { get; set; }
		public string KEYWORDS { get; set; }
		public string Memo { get; set; }
		/// <summary>
		/// These are value-type DateTime properties, so they can never be null; code that needs to
		/// know whether a date was set has to compare against a sentinel such as DateTime.MinValue.
		/// </summary>
		public DateTime StartTIME { get; set; }
		public DateTime EndTIME { get; set; }
		public DateTime CREATETIME { get; set; }
		public DateTime INSERTTIME { get; set; }
		public DateTime UpdateTime { get; set; }
		public int FOCUS_FLAG { get; set; }
		public int SEQUENCE { get; set; }
		public DateTime SEQUENCEDate { get; set; }
		public DateTime UIWebDate { get; set; }
		public string AuthorId { get; set; }
		public string AuthorName { get; set; }
		public int PublishDeptID { get; set; }
		public string PublishDeptName { get; set; }
		public int PublishUserID { get; set; }
		public string FileNo { get; set; }
		public string FileName { get; set; }
		public string FileType { get; set; }
		public string OpenType { get; set; }
		public string RecordType { get; set; }
		public string SerialNo { get; set; }
		public string IndexNo { get; set; }
		public string ContentMotif { get; set; }
		public string ITB { get; set; }
		public string Style { get; set; }
		public string NEWSKIND { get; set; }
		public string MainTitleColor { get; set; }
		public int MainTitleSize { get; set; }
		public string SubTitleColor { get; set; }
		public int SubTitleSize { get; set; }
		public int LinkWithMainTitle { get; set; }
		public string extField { get; set; }
	}
}

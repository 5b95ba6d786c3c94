// Author fee statistics: published articles (Web_ContentSubject.Check_Status 1) per author, each worth its section's Fee (TB_SUBJECT.Fee).
using System;
using System.Collections;
using System.Data;
using DataBase;

namespace Common
{
	public class FeeStatDao
	{
		/// <summary>
		/// FromPublished already ends in a where clause, so each filter that AuthorWhere returns
		/// starts with " and " and is appended directly after it.
		/// </summary>
		private const string FromPublished =
			"from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID " +
			"inner join TB_SUBJECT s on s.ID = cs.SubjectID where cs.Check_Status = 1";

		private const string AuthorSelect =
			"select c.AuthorId, c.AuthorName, count(*) as InfoCount, sum(s.Fee) as FeeTotal ";

		private const string ArticleSelect =
			"select c.contentID, c.TITLE, s.NAME as SubjectName, c.CREATETIME, s.Fee ";

		/// <summary>Per author (AuthorId, AuthorName, InfoCount, FeeTotal): articles created between the dates
		/// (either may be empty), of the given authors (ids joined by ",", empty for all).</summary>
		public DataSet Select(string beginTime, string endTime, string authorIds)
		{
			ArrayList args = new ArrayList();
			// The where fragment and its parameters are built in one call, so the SQL text and the
			// name/value list in args always match.
			string sql = AuthorSelect + FromPublished + AuthorWhere(beginTime, endTime, authorIds, args) +
				" group by c.AuthorId, c.AuthorName order by FeeTotal desc, c.AuthorName";
			return DBHelper.ExecuteDataSet(sql, args.ToArray());
		}

		/// <summary>Page pageIndex (from 1) of Select.</summary>
		public DataSet Select(string beginTime, string endTime, string authorIds, int pageSize, int pageIndex)
		{
			ArrayList args = new ArrayList();
			string sql = AuthorSelect + FromPublished + AuthorWhere(beginTime, endTime, authorIds, args) +
				" group by c.AuthorId, c.AuthorName order by FeeTotal desc, c.AuthorName limit @offset, @size";
			// AddPage adds @offset and @size after the filter pairs, and the limit clause above
			// uses them.
			AddPage(args, pageSize, pageIndex);
			return DBHelper.ExecuteDataSet(sql, args.ToArray());
		}

		/// <summary>The published articles of one author (contentID, TITLE, SubjectName, CREATETIME, Fee) created between the dates
		/// (either may be empty), newest first.</summary>
		public DataSet SelectByAuthorName(string authorName, string beginTime, string endTime)
		{
			ArrayList args = new ArrayList();
			// @name goes into args before AuthorWhere runs. AuthorWhere gets null for authorIds,
			// so the only author filter is the name test.
			args.Add("@name");
			args.Add(authorName);
			return DBHelper.ExecuteDataSet(ArticleSelect + FromPublished + AuthorWhere(beginTime, endTime, null, args) + " and c.AuthorName = @name order by c.CREATETIME desc, c.contentID desc",
				args.ToArray());
		}

		/// <summary>Page pageIndex (from 1) of SelectByAuthorName.</summary>
		public DataSet SelectByAuthorName(string authorName, string beginTime, string endTime, int pageSize, int pageIndex)
		{
			ArrayList args = new ArrayList();
			args.Add("@name");
			args.Add(authorName);
			string where = AuthorWhere(beginTime, endTime, null, args);
			AddPage(args, pageSize, pageIndex);
			return DBHelper.ExecuteDataSet(ArticleSelect + FromPublished + where + " and c.AuthorName = @name order by c.CREATETIME desc, c.contentID desc limit @offset, @size",
				args.ToArray());
		}

		private static string AuthorWhere(string beginTime, string endTime, string authorIds, ArrayList args)
		{
			string where = "";
			DateTime d;
			// Text that is empty or cannot be parsed as a date adds no lower bound instead of
			// throwing. .Date drops any time of day, so the bound starts at midnight.
			if (beginTime != null && DateTime.TryParse(beginTime.Trim(), out d))
			{
				where += " and c.CREATETIME >= @begin";
				args.Add("@begin");
				args.Add(d.Date);
			}
			if (endTime != null && DateTime.TryParse(endTime.Trim(), out d))
			{
				where += " and c.CREATETIME < @end";
				args.Add("@end");
				// The end bound is the next midnight with a strict <, so every time on the end day
				// counts. For end day D, rows before midnight of D+1 match.
				args.Add(d.Date.AddDays(1));
			}
			if (authorIds != null && authorIds.Trim() != "")
			{
				where += " and find_in_set(c.AuthorId, @ids) > 0";
				args.Add("@ids");
				args.Add(authorIds.Replace(" ", ""));
			}
			return where;
		}

		private static void AddPage(ArrayList args, int pageSize, int pageIndex)
		{
			// Sizes of zero or less fall back to 10, and indexes below 1 become 1. So pageSize 20
			// with pageIndex 3 gives offset 40 and size 20, while pageIndex 0 gives offset 0.
			if (pageSize <= 0)
				pageSize = 10;
			if (pageIndex < 1)
				pageIndex = 1;
			args.Add("@offset");
			args.Add((pageIndex - 1) * pageSize);
			args.Add("@size");
			args.Add(pageSize);
		}
	}
}

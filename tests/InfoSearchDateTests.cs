// Tests of the information search: it finds items published within a date range given as zh-CN short dates (yyyy-M-d).
using System;
using Common;
using DataBase;
using DataAccess;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class InfoSearchDateTests
	{
		[Test]
		public void InfoSearch_EndDateFindsItemsPublishedThatDay()
		{
			// The six-character random suffix makes the title unique, so the searches below can
			// match only this one item.
			string tag = "qa1查" + Guid.NewGuid().ToString("N").Substring(0, 6);
			// ExecuteInsert's result is used as the new section's id, both for placing the item
			// and for the cleanup at the end.
			int sid = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values ('qa1测试栏目', 'qa1t', 1)");
			DTOWeb_Content c = new DTOWeb_Content();
			c.TITLE = tag; c.CONTENT = "正文"; c.StartTIME = DateTime.Today; c.EndTIME = new DateTime(2050, 1, 1);
			c.CREATETIME = DateTime.Today; c.INSERTTIME = DateTime.Now; c.UpdateTime = DateTime.Now;
			c.SEQUENCEDate = DateTime.Today; c.UIWebDate = DateTime.Today; c.PublishDeptID = 1; c.PublishUserID = 1; c.extField = "";
			Assert.AreEqual(1, new Busi_Content().InsertContent(c, sid.ToString(), null));
			DAOWeb_Content dao = new DAOWeb_Content();
			dao.LoginDeptId = "1";
			int count = 0;
			// yyyy-M-d writes the short date without leading zeros. The end date is today, the
			// same day the item is dated, so an end date must include that whole day for the count
			// to be 1.
			string today = DateTime.Today.ToString("yyyy-M-d");
			dao.Search(DateTime.Today.AddDays(-3).ToString("yyyy-M-d"), today, "", tag, 10, 1, ref count);
			Assert.AreEqual(1, count);
			// A range that ends yesterday must miss an item dated today, so count falls to 0.
			dao.Search("", DateTime.Today.AddDays(-1).ToString("yyyy-M-d"), "", tag, 10, 1, ref count);
			Assert.AreEqual(0, count);
			// Placements go first, then the content by its unique title, then the section.
			DBHelper.ExecuteNonQuery("delete from Web_ContentSubject where SubjectID = @s", "@s", sid);
			DBHelper.ExecuteNonQuery("delete from Web_Content where TITLE = @t", "@t", tag);
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID = @s", "@s", sid);
		}
	}
}

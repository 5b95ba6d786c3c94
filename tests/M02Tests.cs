// Tests of module M02 (information management): keywords, and the content paths its pages call.
using System;
using System.Data;
using DataAccess;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class M02Tests
	{
		DaoWeb_Keyword dao = new DaoWeb_Keyword();

		int AddKeyword(string text)
		{
			DTOWeb_KeyWord dto = new DTOWeb_KeyWord();
			dto.Keyword = text;
			Assert.AreEqual(1, dao.Insert(dto));
			DataSet ds = dao.SelectByKey(text);
			return Convert.ToInt32(ds.Tables[0].Rows[0]["id"]);
		}

		[Test]
		public void M02_Keyword_AddEditListSelectDelete()
		{
			string tag = "m02kw" + Guid.NewGuid().ToString("N").Substring(0, 8);
			int a = AddKeyword(tag + "税收");
			int b = AddKeyword(tag + "教育");

			DTOWeb_KeyWord edit = new DTOWeb_KeyWord();
			edit.Id = a;
			edit.Keyword = tag + "财政";
			Assert.AreEqual(1, dao.Update(edit));
			Assert.AreEqual(tag + "财政", dao.Select(a).Tables[0].Rows[0]["keyword"]);

			Assert.AreEqual(2, dao.SelectByKey(tag).Tables[0].Rows.Count);
			DataSet page = dao.SelectByKey(tag, 1, 2);
			Assert.AreEqual(1, page.Tables[0].Rows.Count);
			Assert.AreEqual(a, Convert.ToInt32(page.Tables[0].Rows[0]["id"]));
			Assert.GreaterOrEqual(dao.SelectAll().Tables[0].Rows.Count, 2);
			Assert.AreEqual(1, dao.SelectAll(1, 1).Tables[0].Rows.Count);

			Assert.AreEqual(1, dao.Delete(a));
			Assert.AreEqual(1, dao.Delete(b));
			Assert.AreEqual(0, dao.SelectByKey(tag).Tables[0].Rows.Count);
		}

		[Test]
		public void M02_Keyword_UpdateOfMissingIdChangesNothing()
		{
			DTOWeb_KeyWord dto = new DTOWeb_KeyWord();
			dto.Id = -1;
			dto.Keyword = "无";
			// EditKeyword shows 更新关键字失败 when fewer than one row changes.
			Assert.AreEqual(0, dao.Update(dto));
			Assert.AreEqual(0, dao.Select(-1).Tables[0].Rows.Count);
		}

		[Test]
		public void M02_Keyword_SummaryCutsLongText()
		{
			Assert.AreEqual("abc", Common.StringUtil.GetSummary("abc", 39));
			Assert.AreEqual("ab...", Common.StringUtil.GetSummary("abcdef", 2));
		}
	}
}

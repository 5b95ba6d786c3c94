// Tests of mail management: categories, mailboxes with a photo, through the DAOs the MailManage pages call.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class MailManagementTests
	{
		DAOWeb_PubTypeDict types = new DAOWeb_PubTypeDict();
		DAOWeb_Mailbox boxes = new DAOWeb_Mailbox();
		DAOWeb_Pubattach attach = new DAOWeb_Pubattach();
		int _root;

		[SetUp]
		public void Setup()
		{
			Clean();
			_root = types.Insert(Category("m08t-root", "m08测试分类", 1));
		}

		[TearDown]
		public void Clean()
		{
			DBHelper.ExecuteNonQuery("delete from Web_Mail where title like 'm08t%'");
			DBHelper.ExecuteNonQuery("delete from Web_Pubattach where TABLENAME = 'Mailbox' and TABLEID in (select id from Web_Mailbox where MailUser like 'm08t%')");
			DBHelper.ExecuteNonQuery("delete from Web_Mailbox where MailUser like 'm08t%'");
			DBHelper.ExecuteNonQuery("delete from Web_PubTypeDict where code like 'm08t%'");
		}

		static DTOWeb_PubTypeDict Category(string code, string name, int upper)
		{
			DTOWeb_PubTypeDict t = new DTOWeb_PubTypeDict();
			t.Code = code;
			t.Name = name;
			t.UpperId = upper;
			t.Sequence = 999;
			return t;
		}

		// As AddMailbox.ConstructMailbox fills it (no sequence typed: 999).
		static DTOWeb_Mailbox Mailbox(string user, int sort)
		{
			DTOWeb_Mailbox m = new DTOWeb_Mailbox();
			m.MailUser = user;
			m.MailUserId = 101;
			m.Dept = "办公室";
			m.DeptId = 7;
			m.Sequence = 999;
			m.Position = "局长";
			m.Job = "全面工作";
			m.MailSortId = sort;
			m.Memo = "简历";
			m.CreateTime = DateTime.Now;
			return m;
		}

		static DTOWeb_Pubattach Photo(int box, string name, byte[] data)
		{
			DTOWeb_Pubattach a = new DTOWeb_Pubattach();
			a.TABLENAME = "Mailbox";
			a.FILENAME = name;
			a.CONTENTTYPE = "image/jpeg";
			a.CONTENTSIZE = data.Length;
			a.UPLOADTIME = DateTime.Now;
			a.TABLEID = box;
			a.BINARY = data;
			return a;
		}

		[Test]
		public void CategoriesAreAddedEditedListedAndDeleted()
		{
			// AddCategory: a code already taken is refused (SelectByCode), a new one is stored under the parent.
			Assert.AreEqual(1, types.SelectByCode("m08t-root"));
			int a = types.Insert(Category("m08t-a", "局长信箱", _root));
			int b = types.Insert(Category("m08t-b", "部门信箱", _root));
			Assert.AreEqual(0, types.SelectByCode("m08t-c"));
			// CategoryList: one page and the count the pager is given.
			Assert.AreEqual(2, types.SelectByParentId(_root).Tables[0].Rows.Count);
			DataTable page1 = types.SelectByParentId(_root, 1, 1).Tables[0];
			Assert.AreEqual(1, page1.Rows.Count);
			Assert.AreEqual(a, Convert.ToInt32(page1.Rows[0]["id"]));
			// EditCategory saves the form; the sort button puts b first.
			DTOWeb_PubTypeDict edit = Category("m08t-b", "部门来信", _root);
			edit.Id = b;
			Assert.AreEqual(1, types.Update(edit));
			types.UpdateSequence(b, 1);
			DataRow first = types.SelectByParentId(_root).Tables[0].Rows[0];
			Assert.AreEqual("部门来信", first["name"]);
			// Deleted when it has neither sub-categories nor mailboxes.
			types.Delete(a);
			Assert.AreEqual(0, types.Select(a).Tables[0].Rows.Count);
		}

		[Test]
		public void CategoryWithChildOrMailboxIsSeenAsInUse()
		{
			// What CategoryList.CouldCategoryBeRemoved asks before deleting.
			int a = types.Insert(Category("m08t-a", "局长信箱", _root));
			Assert.AreEqual(0, types.SelectByParentId(a).Tables[0].Rows.Count);
			Assert.AreEqual(0, boxes.SelectBySortId(a).Tables[0].Rows.Count);
			types.Insert(Category("m08t-a1", "副局长信箱", a));
			boxes.Add(Mailbox("m08t-张三", a));
			Assert.AreEqual(1, types.SelectByParentId(a).Tables[0].Rows.Count);
			Assert.AreEqual(1, boxes.SelectBySortId(a).Tables[0].Rows.Count);
		}

		[Test]
		public void MailboxWithPhotoIsAddedEditedListedAndDeleted()
		{
			// AddMailbox: Add, then GetId gives the new row, which owns the photo.
			int id = boxes.Add(Mailbox("m08t-李四", _root));
			Assert.AreEqual(id, boxes.GetId());
			attach.InsertPubattach(Photo(id, "a.jpg", new byte[] { 1, 2, 3 }));
			boxes.Add(Mailbox("m08t-张三", _root));

			// EditMailbox lists the photo under "mailbox", then replaces it (one photo a mailbox).
			DataTable photos = attach.GetPubattachByTABLEID(id, "mailbox").Tables[0];
			Assert.AreEqual(1, photos.Rows.Count);
			Assert.AreEqual(3, Convert.ToInt32(photos.Rows[0]["CONTENTSIZE"]));
			DTOWeb_Pubattach photo = Photo(id, "b.png", new byte[] { 9, 9 });
			photo.pubattachID = Convert.ToInt32(photos.Rows[0]["pubattachID"]);
			attach.UpdatePubattach(photo);
			photos = attach.GetPubattachByTABLEID(id, "Mailbox").Tables[0];
			Assert.AreEqual(1, photos.Rows.Count);
			Assert.AreEqual("b.png", photos.Rows[0]["FILENAME"]);

			// EditMailbox saves the form read back from Select.
			DataRow row = boxes.Select(id).Tables[0].Rows[0];
			Assert.AreEqual("m08t-李四", row["mailUser"]);
			Assert.AreEqual(7, Convert.ToInt32(row["deptId"]));
			DTOWeb_Mailbox box = Mailbox("m08t-李四（改）", _root);
			box.Id = id;
			box.Sequence = 1;
			box.IsValid = Convert.ToInt32(row["IsValid"]);
			Assert.AreEqual(1, boxes.Update(box));

			// MailboxList: sequence first, one page, then delete.
			DataTable list = boxes.SelectBySortId(_root, 10, 1).Tables[0];
			Assert.AreEqual(2, list.Rows.Count);
			Assert.AreEqual("m08t-李四（改）", list.Rows[0]["MailUser"]);
			boxes.Delete(id);
			Assert.AreEqual(1, boxes.SelectBySortId(_root).Tables[0].Rows.Count);
		}
	}
}

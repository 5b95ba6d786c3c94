// Tests of the shared DAOs: paging, a transaction delete, stored files, filters of the lists.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class DalTests
	{
		// A parent id no real data uses, so the tests see only their own rows.
		private int _upper;

		[SetUp]
		public void MakeUpper()
		{
			// Next(99999) keeps the parent id between 900000 and 999998.
			_upper = 900000 + new Random().Next(99999);
		}

		/// <summary>
		/// Add returns 1, not the new id. The id is read back as the largest TI_ID under the
		/// parent, which is the row just added.
		/// </summary>
		private int AddTitle(DAOWeb_TB_Title dao, string name, int upper, int sequence)
		{
			DTOWeb_TB_TITLE dto = new DTOWeb_TB_TITLE();
			dto.TI_NAME = name;
			dto.TI_UPPERID = upper;
			dto.TI_SEQUENCE = sequence;
			dto.TI_DELETEFLAG = "1";
			Assert.AreEqual(1, dao.Add(dto));
			return Convert.ToInt32(DBHelper.ExecuteScalar("select max(TI_ID) from TB_TITLE where TI_UPPERID = @u", "@u", upper));
		}

		[Test]
		public void TitleListPagesByParentInSequenceOrder()
		{
			DAOWeb_TB_Title dao = new DAOWeb_TB_Title();
			for (int i = 1; i <= 5; i++)
				AddTitle(dao, "分页" + i, _upper, 6 - i);
			try
			{
				DataSet page2 = dao.SelectViewBySortID(2, 2, _upper);
				Assert.AreEqual(5, dao.GetAllCount(_upper));
				Assert.AreEqual(2, page2.Tables[0].Rows.Count);
				Assert.AreEqual("分页3", page2.Tables[0].Rows[0]["ti_name"]);
				Assert.AreEqual("分页2", page2.Tables[0].Rows[1]["ti_name"]);
				// Searchto on the DAO narrows the next query by name. "页4" matches only 分页4 among
				// this parent's rows.
				dao.Searchto = "页4";
				Assert.AreEqual(1, dao.SelectViewBySortID(10, 1, "and ti_upperid=" + _upper).Tables[0].Rows.Count);
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from TB_TITLE where TI_UPPERID = @u", "@u", _upper);
			}
		}

		[Test]
		public void DeleteTitleRemovesSubEntriesTextsAndFilesTogether()
		{
			DAOWeb_TB_Title titles = new DAOWeb_TB_Title();
			int top = AddTitle(titles, "删除", _upper, 0);
			int sub = AddTitle(titles, "删除子项", top, 0);
			DTOWeb_TB_Info info = new DTOWeb_TB_Info();
			info.TI_ID = sub;
			info.IN_TITLE = "正文";
			// The Info Add returns a DataSet whose first cell is the new IN_ID.
			int inId = Convert.ToInt32(new DAOWeb_TB_Info().Add(info).Tables[0].Rows[0][0]);
			DTOWeb_TB_InfoAttach attach = new DTOWeb_TB_InfoAttach();
			attach.IN_ID = inId;
			attach.IA_FILENAME = "a.txt";
			attach.IA_CONTENT = new byte[] { 1, 2, 3 };
			new DAOWeb_TB_InfoAttach().Add(attach);

			// Deleting the top title is expected to remove the sub-title, its text and the text's
			// file as well. That is why no cleanup follows.
			Assert.AreEqual(1, titles.DeleteTitle(top));
			Assert.IsNull(titles.GetModel(sub));
			Assert.IsNull(new DAOWeb_TB_Info().GetModel(inId));
			Assert.AreEqual(0, new DAOWeb_TB_InfoAttach().Exists(inId));
		}

		[Test]
		public void StoredFileComesBackWholeAndIsDeletedByOwnerAndKey()
		{
			DAOWeb_Pubattach dao = new DAOWeb_Pubattach();
			DTOWeb_Pubattach dto = new DTOWeb_Pubattach();
			dto.TABLENAME = "DalTest";
			dto.TABLEID = _upper;
			dto.FILENAME = "图.gif";
			dto.CONTENTTYPE = "image/gif";
			dto.BINARY = new byte[] { 71, 73, 70, 0, 255 };
			dto.CONTENTSIZE = dto.BINARY.Length;
			dto.FILEPATH = "key1";
			// Two rows share the owner _upper and table DalTest and differ only in FILEPATH.
			// InsertPubattach returns the id, while AddDBPubattach returns 1.
			int id = dao.InsertPubattach(dto);
			dto.FILEPATH = "key2";
			Assert.AreEqual(1, dao.AddDBPubattach(dto));	// TemplateInfo counts only 1 as stored

			DTOWeb_Pubattach back = dao.GetModelDTOWeb_Pubattach(id);
			CollectionAssert.AreEqual(dto.BINARY, back.BINARY);
			Assert.AreEqual("图.gif", back.FILENAME);
			// With a key, the delete removes only the row with key1. Without a key, it removes
			// what is left for the owner.
			Assert.AreEqual(1, dao.DeletePubattachByTableID(_upper, "DalTest", "key1"));
			Assert.AreEqual(1, dao.GetPubattachByTABLEID(_upper, "DalTest").Tables[0].Rows.Count);
			Assert.AreEqual(1, dao.DeletePubattachByTableID(_upper, "DalTest"));
		}

		[Test]
		public void InvalidMailboxesShowOnlyInTheDaoThatAsksForThem()
		{
			DAOWeb_Mailbox dao = new DAOWeb_Mailbox();
			DTOWeb_Mailbox box = new DTOWeb_Mailbox();
			box.MailSortId = _upper;
			box.MailUser = "区长";
			int id = dao.Add(box);
			try
			{
				box = dao.GetModel(id);
				// Add gives a new mailbox Sequence 999 and IsValid 1 when these are not set.
				Assert.AreEqual(999, box.Sequence);
				Assert.AreEqual(1, box.IsValid);	// the framed AddMailbox never sets IsValid
				box.IsValid = 0;
				dao.Update(box);
				Assert.AreEqual(0, dao.SelectBySortId(_upper).Tables[0].Rows.Count);
				// An invalid mailbox is missing from the normal DAO's list and appears only
				// through CreateMailboxWithInvalidDao.
				Assert.AreEqual(1, dao.CreateMailboxWithInvalidDao().SelectBySortId(_upper).Tables[0].Rows.Count);
			}
			finally
			{
				dao.Delete(id);
			}
		}

		[Test]
		public void ProceedingSearchCountsAllAndReturnsOnePage()
		{
			for (int i = 0; i < 3; i++)
				DBHelper.ExecuteNonQuery("insert into TB_PROCEEDING (PR_NAME, DT_ID, DT_NAME, PR_ISSCHEDULE) values (@n, @dt, '测试部门', @s)",
					"@n", "事项" + i, "@dt", _upper, "@s", i == 0 ? "1" : "");
			try
			{
				SearchProceeding search = new SearchProceeding();
				search.DT_ID = _upper.ToString();
				search.IsGetRecordCount = true;
				search.IsPagination = true;
				search.PageSize = 2;
				search.CurrentPage = 2;
				DataSet ds = new DAOWeb_TB_PROCEEDING().SelectViewPage(search);
				// With IsGetRecordCount set, SelectViewPage writes the full count of 3 into
				// search.RecordCount. Page 2 of size 2 holds the one row left.
				Assert.AreEqual(3, search.RecordCount);
				Assert.AreEqual(1, ds.Tables[0].Rows.Count);
				// The count comes back as the string "1".
				Assert.AreEqual("1", new DAOWeb_TB_PROCEEDING().GetCountByModel(_upper.ToString(), "PR_ISSCHEDULECount"));
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from TB_PROCEEDING where DT_ID = @dt", "@dt", _upper);
			}
		}
	}
}

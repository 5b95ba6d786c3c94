// Tests of shared DAO results the pages rely on: what the pages expect back from an insert, a stored 无效 choice, the default ad's type, several common works.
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
	public class DalResultTests
	{
		private int _id;

		[SetUp]
		public void MakeId()
		{
			// Next(99999) gives 0 to 99998, so the id lies between 900000 and 999998. A fresh id
			// per test keeps its rows apart from real data.
			_id = 900000 + new Random().Next(99999);
		}

		[Test]
		public void AcceptsSpotPictureInsertAnswers1()
		{
			DTOWeb_TB_ACCEPTSSPOTATTCH dto = new DTOWeb_TB_ACCEPTSSPOTATTCH();
			dto.AA_AS_ID = _id;
			dto.AA_FILENAME = "a.gif";
			dto.AA_ImageContent = new byte[] { 71, 73, 70 };
			dto.AA_CONTENTSIZE = 3;
			DAOWeb_TB_ACCEPTSSPOTATTCH dao = new DAOWeb_TB_ACCEPTSSPOTATTCH();
			try
			{
				Assert.AreEqual(1, dao.InsertTB_ACCEPTSSPOTATTCH(dto));	// AcceptsSpotAdd: anything else is "图片上传发生失败"
			}
			finally
			{
				// The pictures are removed by AA_AS_ID, the id the picture was added with.
				dao.DeleteTB_ACCEPTSSPOTATTCHByAS_ID(_id);
			}
		}

		[Test]
		public void MailboxAddedAsInvalidStaysHidden()
		{
			DAOWeb_Mailbox dao = new DAOWeb_Mailbox();
			DTOWeb_Mailbox box = new DTOWeb_Mailbox();
			box.MailSortId = _id;
			box.MailUser = "无效信箱";
			box.IsValid = 0;
			int id = dao.Add(box);
			try
			{
				// A mailbox added with IsValid 0 is left out of the list by sort id.
				Assert.AreEqual(0, dao.SelectBySortId(_id).Tables[0].Rows.Count);
				// GetModel still finds the row and shows the stored 0.
				Assert.AreEqual(0, dao.GetModel(id).IsValid);
			}
			finally
			{
				dao.Delete(id);
			}
		}

		[Test]
		public void DefaultAdOfAPositionCarriesItsTypeCode()
		{
			string code = "dalfix" + _id;
			// The type's generated id becomes the position's AP_TYPE, which links the two for
			// GetAdvInfo.
			int type = DBHelper.ExecuteInsert("insert into TB_ADVTYPE (AT_NAME, AT_CODE) values ('图片', @c)", "@c", code);
			DBHelper.ExecuteNonQuery("insert into TB_ADVPOSITION (AP_NAME, AP_CODE, AP_TYPE, AP_FILENAME) values ('顶部', @c, @t, 'a.gif')",
				"@c", code, "@t", type);
			try
			{
				DataSet ds = new DAOWeb_TB_ADVINFO().GetAdvInfo(code);
				Assert.AreEqual(code, ds.Tables[0].Rows[0]["at_code"]);	// ajaxMethodByAdv.ShowDefault reads it
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from TB_ADVPOSITION where AP_CODE = @c", "@c", code);
				DBHelper.ExecuteNonQuery("delete from TB_ADVTYPE where AT_ID = @t", "@t", type);
			}
		}

		[Test]
		public void ProceedingSearchMatchesAnyOfSeveralCommonWorks()
		{
			// Three proceedings are added, each linked to a different common work: _id, _id+1 and
			// _id+2.
			for (int i = 0; i < 3; i++)
			{
				int pr = DBHelper.ExecuteInsert("insert into TB_PROCEEDING (PR_NAME, DT_ID, DT_NAME) values (@n, @dt, '测试部门')", "@n", "事项" + i, "@dt", _id);
				DBHelper.ExecuteNonQuery("insert into TB_COMMONPROCEED (PR_ID, CW_ID) values (@pr, @cw)", "@pr", pr, "@cw", _id + i);
			}
			try
			{
				SearchProceeding search = new SearchProceeding();
				search.DT_ID = _id.ToString();
				search.CW_ID = _id + ";" + (_id + 2) + ";";	// as proceedingQuery passes the chosen works
				// Works _id and _id+2 are chosen, so two of the three proceedings match.
				Assert.AreEqual(2, new DAOWeb_TB_PROCEEDING().SelectViewPage(search).Tables[0].Rows.Count);
			}
			finally
			{
				// The links are removed first, because the subquery finds them through the
				// proceedings still in TB_PROCEEDING.
				DBHelper.ExecuteNonQuery("delete from TB_COMMONPROCEED where PR_ID in (select PR_ID from TB_PROCEEDING where DT_ID = @dt)", "@dt", _id);
				DBHelper.ExecuteNonQuery("delete from TB_PROCEEDING where DT_ID = @dt", "@dt", _id);
			}
		}
	}
}

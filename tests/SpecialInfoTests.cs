// Tests of special information (greening registers, mailbox letters, public services, information requests, companies and products) through the DAOs the pages call.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;
using DataCommon.LhjModel;
using DataCommon.LhjModel.SearchModel;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class SpecialInfoTests
	{
		/// <summary>
		/// Every row the tests write starts its title, name, subject or file name with "m16t", and
		/// Clean deletes these before and after each test.
		/// </summary>
		[SetUp]
		[TearDown]
		public void Clean()
		{
			DBHelper.ExecuteNonQuery("delete from LHJ_VirescenceEaa where Title like 'm16t%'");
			DBHelper.ExecuteNonQuery("delete from LHJ_RJRY where Name like 'm16t%'");
			DBHelper.ExecuteNonQuery("delete from TB_QZZTC where qt_subject like 'm16t%'");
			DBHelper.ExecuteNonQuery("delete from Web_NetSupply where InfoName like 'm16t%'");
			DBHelper.ExecuteNonQuery("delete from Web_Pubattach where FILENAME like 'm16t%'");
			DBHelper.ExecuteNonQuery("delete from productInfo where productName like 'm16t%'");
			DBHelper.ExecuteNonQuery("delete from companyInfo where companyName like 'm16t%'");
			DBHelper.ExecuteNonQuery("delete from TB_TITLE where TI_NAME like 'm16t%'");
		}

		/// <summary>
		/// Compares as strings, so an int id matches a column of any numeric type; only the first
		/// table is scanned.
		/// </summary>
		static bool Has(DataSet ds, string column, object value)
		{
			foreach (DataRow row in ds.Tables[0].Rows)
				if (Convert.ToString(row[column]) == Convert.ToString(value))
					return true;
			return false;
		}

		[Test]
		public void GreeningApplicationAddEditListDelete()
		{
			DAO_LHJ_VirescenceEaa dao = new DAO_LHJ_VirescenceEaa();
			DTO_LHJ_VirescenceEaa dto = new DTO_LHJ_VirescenceEaa();
			dto.Title = "m16t 绿化审批";
			dto.ProjName = "漕溪路绿地";
			dto.AcceptTime = new DateTime(2008, 5, 1);
			// Insert returns the new VE_ID, which the reads and the delete take as a string.
			int id = dao.InsertLHJ_VirescenceEaa(dto);
			Assert.Greater(id, 0);

			DTO_LHJ_VirescenceEaa got = dao.GetDTOLHJ_VirescenceEaaByID(id.ToString());
			got.FiatNumber = "沪绿2008-1";
			// Updating the read DTO changes FiatNumber and returns 1; the accept time read back
			// equals the inserted one, so the date survives the round trip.
			Assert.AreEqual(1, dao.UpdateLHJ_VirescenceEaa(got));
			Assert.AreEqual("沪绿2008-1", dao.GetDTOLHJ_VirescenceEaaByID(id.ToString()).FiatNumber);
			Assert.AreEqual(new DateTime(2008, 5, 1), got.AcceptTime);

			// With page size 1, the first page holds only the newest application, the one just
			// inserted; IsGetRecordCount makes RecordCount carry the total.
			SearchVirescenceEaa search = new SearchVirescenceEaa();
			search.IsGetRecordCount = true;
			search.PageSize = 1;
			search.CurrentPage = 1;
			DataSet page = dao.SelectViewByEnity(search);
			Assert.AreEqual(1, page.Tables[0].Rows.Count);
			Assert.AreEqual(id, Convert.ToInt32(page.Tables[0].Rows[0]["VE_ID"]), "newest first");
			Assert.GreaterOrEqual(search.RecordCount, 1);

			Assert.AreEqual(1, dao.DeleteLHJ_VirescenceEaa(id.ToString()));
			// After delete, the lookup by id returns null rather than an empty DTO.
			Assert.IsNull(dao.GetDTOLHJ_VirescenceEaaByID(id.ToString()));
		}

		[Test]
		public void GreeningPersonAddEditListDelete()
		{
			DAO_LHJ_RJRY dao = new DAO_LHJ_RJRY();
			DTO_LHJ_RJRY dto = new DTO_LHJ_RJRY();
			dto.Name = "m16t张三";
			dto.BronDate = new DateTime(1970, 3, 4);
			dto.Sex = "男";
			dto.Email = "z@example.com";
			dto.Address = "田林街道";
			// The register of people follows the same pattern: insert returns the id, update
			// returns 1, and a page of 20 must contain the new row.
			int id = dao.InsertLHJ_RJRY(dto);
			Assert.Greater(id, 0);

			DTO_LHJ_RJRY got = dao.GetDTOLHJ_RJRYByID(id.ToString());
			Assert.AreEqual("田林街道", got.Address);
			got.Sex = "女";
			Assert.AreEqual(1, dao.UpdateLHJ_RJRY(got));
			Assert.AreEqual("女", dao.GetDTOLHJ_RJRYByID(id.ToString()).Sex);

			SearchLHJ_RJRY search = new SearchLHJ_RJRY();
			search.IsGetRecordCount = true;
			search.PageSize = 20;
			search.CurrentPage = 1;
			DataSet page = dao.SelectViewByEnity(search);
			Assert.IsTrue(Has(page, "VE_ID", id), "the list page reads the key as VE_ID");
			Assert.GreaterOrEqual(search.RecordCount, 1);

			Assert.AreEqual(1, dao.DeleteLHJ_RJRY(id.ToString()));
			Assert.IsNull(dao.GetDTOLHJ_RJRYByID(id.ToString()));
		}

		/// <summary>
		/// Adds a letter to mailbox wd at the given time, with content holding "&lt;br&gt;", and
		/// returns its qt_id.
		/// </summary>
		int Letter(string wd, string subject, DateTime at)
		{
			return DBHelper.ExecuteInsert("insert into TB_QZZTC (wd_id, qt_name, qt_email, qt_subject, qt_content, qt_createtime) values (@wd, '李四', 'l@example.com', @s, '第一行<br>第二行', @at)",
				"@wd", wd, "@s", subject, "@at", at);
		}

		[Test]
		public void MailboxLettersListByBoxAndDaysLookAndState()
		{
			// Letter a is in box 1 at 15:00 on the filter day, b in box 2 at 9:00 that day, and c
			// in box 1 two days earlier.
			int a = Letter("1", "m16t 区长信箱来信", new DateTime(2030, 1, 10, 15, 0, 0));
			int b = Letter("2", "m16t 信访来信", new DateTime(2030, 1, 10, 9, 0, 0));
			int c = Letter("1", "m16t 早先来信", new DateTime(2030, 1, 8));

			DAOWeb_TB_QZZTC dao = new DAOWeb_TB_QZZTC();
			// With Begin and Eed both set to that day, a at 15:00 still matches, so the end bound
			// covers the whole day; b drops out by box and c by date.
			dao.Wdid = "1";
			dao.Begin = "2030-01-10";
			dao.Eed = "2030-01-10";
			int count = 0;
			DataSet ds = dao.SelectViewBySortID(20, 1, ref count);
			Assert.AreEqual(1, count, "box 1, that day only (the end day counts whole)");
			Assert.AreEqual(a, Convert.ToInt32(ds.Tables[0].Rows[0]["qt_id"]));

			// Empty strings turn every filter off, so b and c both appear on a page of 100.
			dao.Wdid = "";
			dao.Begin = "";
			dao.Eed = "";
			ds = dao.SelectViewBySortID(100, 1, ref count);
			Assert.IsTrue(Has(ds, "qt_id", b) && Has(ds, "qt_id", c), "no filter lists every box");

			// A new letter has qt_status "0"; UpdateStatus sets it and returns 1.
			DataSet one = dao.GetAllByQT_ID(a.ToString());
			Assert.AreEqual("0", one.Tables[0].Rows[0]["qt_status"].ToString());
			Assert.AreEqual(1, dao.UpdateStatus(a.ToString(), "1"));
			Assert.AreEqual("1", dao.GetAllByQT_ID(a.ToString()).Tables[0].Rows[0]["qt_status"].ToString());

			// Delete takes the id as an int where the other calls take strings.
			Assert.AreEqual(1, dao.Delete(c));
			Assert.AreEqual(0, dao.GetAllByQT_ID(c.ToString()).Tables[0].Rows.Count);
		}

		[Test]
		public void ResendingToAnUnreachableMailServerFails()
		{
			// With the local address as server and no mail server answering, SendEmai returns
			// false instead of throwing.
			DTO_WebmailSend mail = new DTO_WebmailSend();
			mail.SmtpServerAddress = "127.0.0.1";
			mail.MailFrom = "admin@localhost";
			mail.FromName = "admin";
			mail.MailTo = "l@example.com";
			mail.Subject = "m16t";
			mail.MailBody = "x";
			Assert.IsFalse(Common.PublicMethod.SendEmai(mail), "lookQzztc then keeps the state and says 发送失败");
		}

		[Test]
		public void PublicServiceAddEditListDelete()
		{
			// the seed entry 公众服务 (db/schema.sql); another suite's delete test may have removed it
			DBHelper.ExecuteNonQuery("insert ignore into TB_TITLE (TI_ID, TI_UPPERID, TM_ID, TI_NAME, TI_CODE, TI_SEQUENCE, TI_DELETEFLAG, TI_CREATETIME) values (1, 0, 3, '公众服务', 'gongzhongfuwu', 1, '1', '2000-01-01')");
			DAOWeb_TB_Title dao = new DAOWeb_TB_Title();
			DTOWeb_TB_TITLE dto = new DTOWeb_TB_TITLE();
			dto.TI_NAME = "m16t 户籍办理";
			// TI_UPPERID 1 puts the service under that parent entry, and TI_OWNERDTID ties it to
			// department 16016.
			dto.TI_UPPERID = 1;
			dto.TM_ID = 3;
			dto.TI_KEYWORDRELATION = "1";
			dto.TI_PUBLISHTIME = "2030-01-01";
			dto.TI_CREATETIME = new DateTime(2030, 1, 1);
			dto.TI_OWNERDTID = 16016;
			dto.TI_NEEDAUDIT = "0";
			dto.TI_KIND = "2";
			dto.TI_DELETEFLAG = "1";
			Assert.AreEqual(1, dao.Add(dto), "the edit page counts 1 as success");

			int count = 0;
			// The list and the count both take the parent's code, the department id and 1; the
			// count is read by a separate call, not from the page.
			DataSet mine = dao.SelectViewBySortID(20, 1, "gongzhongfuwu", "16016", 1);
			count = dao.GetAllCount("gongzhongfuwu", "16016", 1);
			Assert.AreEqual(1, count, "a department sees its services under 公众服务");
			int id = Convert.ToInt32(mine.Tables[0].Rows[0]["ti_id"]);

			DTOWeb_TB_TITLE got = dao.GetModel(id);
			got.TI_NAME = "m16t 户籍办理（新）";
			got.TI_OWNERDTID = 0;
			Assert.AreEqual(1, dao.Update(got));
			Assert.AreEqual(1, dao.GetAllCount("gongzhongfuwu", "16016", 1), "an edit that leaves the owner unset (0) keeps the stored one: the entry stays in its department's list");
			// Searchto is read by the three-argument SelectViewBySortID, which finds the entry by
			// its edited name.
			dao.Searchto = "户籍办理（新）";
			Assert.IsTrue(Has(dao.SelectViewBySortID(20, 1, 1), "TI_ID", id), "the top list searches by name");

			Assert.AreEqual(1, new DAOWeb_TB_TITLEMODEL().GetTMID(3, "fuwufujian").Tables[0].Rows.Count, "services offer their attachment model");
			// DeleteTitle returns 1, and GetModel returns null for an id that no longer exists.
			Assert.AreEqual(1, dao.DeleteTitle(id));
			Assert.IsNull(dao.GetModel(id));
		}

		[Test]
		public void InformationRequestListAndRead()
		{
			// isLook is not given here, so the new request starts with the column's default.
			int id = DBHelper.ExecuteInsert("insert into Web_NetSupply (type, user_Name, InfoName, SupplyType, reciveInfoType, Fee_waiver) values ('1', '王五', 'm16t 规划文件', '1,3', '2', '1')");
			DAOWeb_NetSupply dao = new DAOWeb_NetSupply();
			// Newest first, and each row carries AllCount, the total number of rows in
			// Web_NetSupply.
			DataSet page = dao.SelectBySortId(10, 1);
			Assert.AreEqual(id, Convert.ToInt32(page.Tables[0].Rows[0]["id"]), "newest first");
			Assert.AreEqual(Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from Web_NetSupply")), Convert.ToInt32(page.Tables[0].Rows[0]["AllCount"]));

			// A new request reads isLook "0", and updateLook sets it to "1".
			DataSet one = dao.GetListByid(id);
			Assert.AreEqual("1,3", one.Tables[0].Rows[0]["SupplyType"].ToString());
			Assert.AreEqual("0", one.Tables[0].Rows[0]["isLook"].ToString());
			Assert.AreEqual(1, dao.updateLook(id));
			Assert.AreEqual("1", dao.GetListByid(id).Tables[0].Rows[0]["isLook"].ToString());
		}

		/// <summary>
		/// Builds a company with an account, a password and yes/no flags, each given as "0" or "1".
		/// </summary>
		static DTOWeb_CompanyInfo Company(string name)
		{
			DTOWeb_CompanyInfo c = new DTOWeb_CompanyInfo();
			c.CompanyName = name;
			c.account = "m16t";
			c.pwd = "secret";
			c.regSheng = "上海";
			c.regTime = new DateTime(2001, 2, 3);
			c.iso = "1";
			c.gaoxin = "0";
			c.isOK = "0";
			c.isMarket = "1";
			c.IsOEM = "0";
			return c;
		}

		[Test]
		public void CompanyAddEditApproveAndTabs()
		{
			DAOWeb_CompanyInfo dao = new DAOWeb_CompanyInfo();
			int id = dao.InsertCompany(Company("m16t 甲公司"));
			Assert.Greater(id, 0);

			// Looked up by id, GetCompanyByID returns two tables, the company and its logo.
			DataSet ds = dao.GetCompanyByID(id.ToString());
			Assert.AreEqual(2, ds.Tables.Count, "company and its logo");
			Assert.AreEqual("上海", ds.Tables[0].Rows[0]["regSheng"].ToString());
			Assert.AreEqual("1", ds.Tables[0].Rows[0]["iso"].ToString());

			DTOWeb_CompanyInfo edit = Company("m16t 甲公司（改）");
			edit.ID = id;
			edit.pwd = "other";
			edit.sequence = 5;
			// UpdateCompanyNoPwd leaves the stored password even though the DTO carries another;
			// only UpdateCompanyPwd changes it.
			Assert.AreEqual(1, dao.UpdateCompanyNoPwd(edit));
			ds = dao.GetCompanyByID(id.ToString());
			Assert.AreEqual("m16t 甲公司（改）", ds.Tables[0].Rows[0]["companyName"].ToString());
			Assert.AreEqual("secret", ds.Tables[0].Rows[0]["pwd"].ToString(), "editing leaves the password");
			Assert.AreEqual(1, dao.UpdateCompanyPwd("new", id));

			int count = 0;
			// The four-argument overload lists companies by audit state, "0" waiting, "1"
			// approved, "2" rejected, on one page of up to 1000 rows so the new company is found
			// among others.
			Assert.IsTrue(Has(dao.GetCompanyByID("0", 1000, 1, ref count), "id", id), "new companies wait for review");
			DTOWeb_CompanyInfo audit = new DTOWeb_CompanyInfo();
			audit.ID = id;
			audit.isAudit = "1";
			// Setting isAudit through UpdateCompanyInfoAudit moves the company out of the waiting
			// list and into the list of its new state.
			Assert.AreEqual(1, dao.UpdateCompanyInfoAudit(audit));
			Assert.IsFalse(Has(dao.GetCompanyByID("0", 1000, 1, ref count), "id", id));
			Assert.IsTrue(Has(dao.GetCompanyByID("1", 1000, 1, ref count), "id", id), "approved tab");
			audit.isAudit = "2";
			dao.UpdateCompanyInfoAudit(audit);
			Assert.IsTrue(Has(dao.GetCompanyByID("2", 1000, 1, ref count), "id", id), "rejected tab");

			DTOWeb_CompanyInfo seq = new DTOWeb_CompanyInfo();
			seq.ID = id;
			seq.sequence = 9;
			// The new sequence reads back as "9" from the company's row.
			Assert.AreEqual(1, dao.UpdateCompanyInfoSequence(seq));
			Assert.AreEqual("9", dao.GetCompanyByID(id.ToString()).Tables[0].Rows[0]["sequence"].ToString());
		}

		static DTOWeb_ProductInfo Product(int company, string name)
		{
			DTOWeb_ProductInfo p = new DTOWeb_ProductInfo();
			p.companyID = company;
			p.productName = name;
			p.type = "电子产品";
			p.typeCode = "CP01";
			p.Price = "100元";
			return p;
		}

		[Test]
		public void ProductsAddEditListApproveDeleteWithTheirCompany()
		{
			DAOWeb_CompanyInfo dao = new DAOWeb_CompanyInfo();
			// GetProductType lists the types offered, CP01 among them.
			Assert.IsTrue(Has(dao.GetProductType(), "code", "CP01"), "product types to choose from");
			int company = dao.InsertCompany(Company("m16t 乙公司"));
			int p1 = dao.InsertProduct(Product(company, "m16t 产品一"));
			int p2 = dao.InsertProduct(Product(company, "m16t 产品二"));
			Assert.Greater(p1, 0);

			DTOWeb_ProductInfo edit = Product(company, "m16t 产品一（改）");
			edit.ID = p1;
			edit.typeCode = "CP02";
			// UpdateProduct changes the type code; GetProductByID returns the product and, as a
			// second table, its pictures.
			Assert.AreEqual(1, dao.UpdateProduct(edit));
			DataSet one = dao.GetProductByID(p1.ToString());
			Assert.AreEqual("CP02", one.Tables[0].Rows[0]["typecode"].ToString());
			Assert.AreEqual(2, one.Tables.Count);
			// GetProductByCompanyID lists both products of the company.
			Assert.AreEqual(2, dao.GetProductByCompanyID(company.ToString()).Tables[0].Rows.Count);

			int count;
			// The waiting list of products carries the company name with each product.
			DataSet waiting = dao.GetAllProduct("0", 1000, 1, out count);
			Assert.IsTrue(Has(waiting, "id", p1));
			Assert.IsTrue(Has(waiting, "companyName", "m16t 乙公司"));
			// One DTO carries audit, check and sequence values; each of the three updates returns
			// 1, and the product then shows in the approved list.
			DTOWeb_ProductInfo state = new DTOWeb_ProductInfo();
			state.ID = p1;
			state.isAudit = "1";
			state.isCheck = "1";
			state.Seq = 3;
			Assert.AreEqual(1, dao.UpdateProductInfoAudit(state));
			Assert.AreEqual(1, dao.UpdateProductInfoCheck(state));
			Assert.AreEqual(1, dao.UpdateProductInfoSequence(state));
			Assert.IsTrue(Has(dao.GetAllProduct("1", 1000, 1, out count), "id", p1), "approved tab");

			// A picture is attached by table name and row id; GetProductByID then returns its
			// FILEPATH in the second table.
			DTOWeb_Pubattach pic = new DTOWeb_Pubattach();
			pic.TABLENAME = "productInfo";
			pic.TABLEID = p2;
			pic.FILENAME = "m16t.png";
			pic.BINARY = new byte[] { 1, 2 };
			pic.FILEPATH = "upload/productInfo/m16t.png";
			new DAOWeb_Pubattach().InsertPubattach(pic);
			Assert.AreEqual("upload/productInfo/m16t.png", dao.GetProductByID(p2.ToString()).Tables[1].Rows[0]["FILEPATH"].ToString());

			// Deleting the company also removes its remaining product p2 and that product's
			// picture, as the last two checks show.
			Assert.AreEqual(1, dao.DeleteProductInfoByID(p1.ToString()));
			Assert.AreEqual(1, dao.DeleteCompanyInfoByID(company.ToString()));
			Assert.AreEqual(0, dao.GetProductByID(p2.ToString()).Tables[0].Rows.Count, "a company's products go with it");
			Assert.AreEqual(0, Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from Web_Pubattach where FILENAME = 'm16t.png'")), "and their pictures");
		}
	}
}

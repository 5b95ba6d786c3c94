// Tests of ads, positions, logos, layouts and pictures through the DAOs and helpers their pages call.
using System;
using System.Data;
using System.Web;
using Admin.AdManage.MyFile;
using Common;
using DataAccess;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// This fixture has no setup or teardown. Each test marks its rows with a fresh tag and deletes
	/// what it made at its end, so a failed assertion can leave rows behind.
	/// </summary>
	[TestFixture]
	public class AdAndLayoutTests
	{
		/// <summary>
		/// "m13" plus the first 8 hex digits of a new Guid, so tags from different runs practically
		/// never collide.
		/// </summary>
		static string Tag() { return "m13" + Guid.NewGuid().ToString("N").Substring(0, 8); }

		DTOWeb_TB_ADVPOSITION Position(string code, int form)
		{
			DTOWeb_TB_ADVPOSITION p = new DTOWeb_TB_ADVPOSITION();
			p.AP_NAME = "首页漂浮" + code; p.AP_CODE = code; p.AP_WIDTH = "120"; p.AP_HEIGHT = "90";
			p.AP_MEMO = "测试"; p.AP_DISPLAY = "0"; p.AP_FORM = form; p.AP_TYPE = 0; p.AP_FILENAME = ""; p.AP_FILEPATH = "";
			return p;
		}

		/// <summary>
		/// The start is always a day ago, so only ok and end decide whether the ad is in its period
		/// and enabled.
		/// </summary>
		DTOWeb_TB_ADVINFO Ad(string name, int position, bool ok, DateTime end)
		{
			DTOWeb_TB_ADVINFO a = new DTOWeb_TB_ADVINFO();
			a.AI_NAME = name; a.AI_TYPE = 2; a.AI_POSITION = position; a.AI_START_TIME = DateTime.Now.AddDays(-1); a.AI_END_TIME = end;
			a.AI_MEMO = ""; a.AI_ISLINK = "1"; a.AI_URLLINK = "http://example.org/"; a.AI_SCRIPT = ""; a.AI_ISOK = ok; a.AI_PRI = 1;
			a.AI_FILENAME = name + ".gif"; a.AI_FILEPATH = "/FileImg/advInfo/" + name + ".gif"; a.AI_DATE = DateTime.Now;
			return a;
		}

		[Test]
		public void Ads_PositionAndAd_AddEditListShowDelete()
		{
			string code = Tag();
			DAOWeb_TB_ADVFORM forms = new DAOWeb_TB_ADVFORM();
			DAOWeb_TB_Advposition positions = new DAOWeb_TB_Advposition();
			DAOWeb_TB_ADVINFO ads = new DAOWeb_TB_ADVINFO();
			Assert.GreaterOrEqual(new DAOWeb_TB_ADVTYPE().GetAllAdvType().Tables[0].Rows.Count, 2);

			int apId = forms.InsertAdvForm(Position(code, 3));
			Assert.Greater(apId, 0);
			DTOWeb_TB_ADVPOSITION p = Position(code, 3);
			p.AP_ID = apId; p.AP_NAME = "改名" + code;
			Assert.AreEqual(1, forms.UpDateAdvForm(p));
			DataRow pr = positions.GetPostionInfo(apId.ToString()).Tables[0].Rows[0];
			Assert.AreEqual("改名" + code, pr["AP_NAME"]);
			Assert.AreEqual("漂浮", pr["AF_NAME"]);

			int a1 = ads.InsertAdvInfo(Ad(code + "a", apId, true, DateTime.Now.AddDays(30)));
			int a2 = ads.InsertAdvInfo(Ad(code + "b", apId, true, DateTime.Now.AddDays(30)));
			Assert.Greater(a2, a1);
			DataRow ar = ads.GetAllAdvinfoSp(a1.ToString()).Tables[0].Rows[0];
			Assert.AreEqual("True", ar["AI_ISOK"].ToString());
			Assert.AreEqual("改名" + code, ar["AP_NAME"]);

			DTOWeb_TB_ADVINFO edit = Ad(code + "a2", apId, true, DateTime.Now.AddDays(30));
			edit.AI_ID = a1; edit.AI_PRI = 5;
			Assert.AreEqual(1, ads.UpDateAdvInfo(edit));

			string html = HttpUtility.HtmlDecode(new ShowAdv().ShowAdvInfo(code));
			StringAssert.Contains(code + "a2.gif", html);
			StringAssert.Contains("position:absolute", html);
			StringAssert.Contains("http://example.org/", html);

			Assert.AreEqual(1, positions.DeletePostion(apId.ToString()));
			Assert.AreEqual(0, ads.GetAllAdvinfoSp(a2.ToString()).Tables[0].Rows.Count);
		}

		[Test]
		public void Ads_OnlyEnabledAdsInTheirPeriodAreShown()
		{
			string code = Tag();
			int apId = new DAOWeb_TB_ADVFORM().InsertAdvForm(Position(code, 1));
			DAOWeb_TB_ADVINFO ads = new DAOWeb_TB_ADVINFO();
			ads.InsertAdvInfo(Ad(code + "off", apId, false, DateTime.Now.AddDays(30)));
			ads.InsertAdvInfo(Ad(code + "old", apId, true, DateTime.Now.AddDays(-1).AddHours(-1)));
			Assert.AreEqual("", new ShowAdv().ShowAdvInfo(code));
			Assert.AreEqual("", new ShowAdv().ShowAdvInfo(code + "none"));
			new DAOWeb_TB_Advposition().DeletePostion(apId.ToString());
		}

		[Test]
		public void Ads_PositionSizeEmptyIsNullAndFileKinds()
		{
			DTOWeb_TB_ADVPOSITION p = Position(Tag(), 2);
			p.AP_WIDTH = ""; p.AP_HEIGHT = " ";
			int apId = new DAOWeb_TB_ADVFORM().InsertAdvForm(p);
			DataRow r = new DAOWeb_TB_Advposition().GetPostionInfo(apId.ToString()).Tables[0].Rows[0];
			Assert.IsTrue(r.IsNull("AP_WIDTH"));
			new DAOWeb_TB_Advposition().DeletePostion(apId.ToString());
			p.AP_WIDTH = "宽";
			Assert.Throws<FormatException>(delegate { new DAOWeb_TB_ADVFORM().InsertAdvForm(p); });

			Assert.AreEqual("2", GetFileInfo.SetFileExName("a.swf"));
			Assert.AreEqual("1", GetFileInfo.SetFileExName("a.gif"));
			Assert.AreEqual("3", GetFileInfo.SetFileExName("a.txt"));
		}

		[Test]
		public void Logos_AddWithPictureEditListOrderDelete()
		{
			string tag = Tag();
			DAOWeb_TB_Ad dao = new DAOWeb_TB_Ad();
			DTOWeb_Ad a = new DTOWeb_Ad(); a.Name = tag + "区政府"; a.Path = "http://a/"; a.Seq = 2; a.Ispublic = 1;
			int id = dao.InsertTB_Ad(a);
			Assert.Greater(id, 0);
			DTOWeb_Ad b = new DTOWeb_Ad(); b.Name = tag + "人大"; b.Path = "http://b/"; b.Seq = 1; b.Ispublic = 0;
			int id2 = dao.InsertTB_Ad(b);

			DTOWeb_Pubattach pic = new DTOWeb_Pubattach();
			pic.TABLENAME = "TB_Ad"; pic.TABLEID = id; pic.FILENAME = "logo.gif"; pic.CONTENTTYPE = "image/gif";
			pic.BINARY = new byte[] { 71, 73, 70 }; pic.CONTENTSIZE = 3; pic.UPLOADTIME = DateTime.Now;
			int picId = new DAOWeb_Pubattach().InsertPubattachHasBinary(pic);
			DataSet one = dao.GetTB_AdById(id);
			Assert.AreEqual(tag + "区政府", one.Tables[0].Rows[0]["ad_Name"]);
			Assert.AreEqual(picId, Convert.ToInt32(one.Tables[1].Rows[0]["pubattachID"]));

			a.Id = id; a.Name = tag + "区府"; 
			Assert.AreEqual(1, dao.UpdateTB_Ad(a, false, ""));
			Assert.AreEqual(1, dao.GetTB_AdById(id).Tables[1].Rows.Count);
			Assert.AreEqual(1, dao.UpdateTB_Ad(a, true, id.ToString()));
			Assert.AreEqual(0, dao.GetTB_AdById(id).Tables[1].Rows.Count);

			b.Id = id2; b.Seq = 9;
			Assert.AreEqual(1, dao.UpdateTB_AdSequence(b));
			int count = 0;
			// The page holds one row, while count, filled through ref, is the total of at least
			// the two logos made here.
			DataSet page = dao.GetSubjectBySTID(1, 1, ref count);
			Assert.AreEqual(1, page.Tables[0].Rows.Count);
			Assert.GreaterOrEqual(count, 2);

			Assert.AreEqual(1, dao.DeleteTB_Ad(id.ToString()));
			Assert.AreEqual(1, dao.DeleteTB_Ad(id2.ToString()));
			Assert.AreEqual(0, dao.GetTB_AdById(id).Tables[0].Rows.Count);
		}

		[Test]
		public void Pictures_AddEditListOrderDelete()
		{
			string tag = Tag();
			DAOWeb_PictureInfo dao = new DAOWeb_PictureInfo();
			DTOWeb_PictureInfo p = new DTOWeb_PictureInfo();
			p.Pic_type = "3"; p.Pic_url = "http://x/" + tag; p.Pic_path = "/images/" + tag + ".jpg"; p.Sequence = 1; p.Pic_ispublic = "1";
			p.CreateTime = DateTime.Now.ToString("yyyy-MM-dd"); p.ModifyTime = p.CreateTime;
			int id = dao.InsertPicInfo(p);
			Assert.Greater(id, 0);
			DataRow r = dao.GetPicById(id).Tables[0].Rows[0];
			Assert.AreEqual("http://x/" + tag, r["pic_url"]);

			p.ID = id; p.Pic_type = "2"; p.Pic_ispublic = "0";
			Assert.AreEqual(1, dao.UpdatePicInfo(p));
			Assert.AreEqual("2", dao.GetPicById(id).Tables[0].Rows[0]["pic_type"]);
			p.Sequence = -5;
			Assert.AreEqual(1, dao.UpdatePicInfoSequence(p));
			int count = 0;
			DataSet page = dao.GetPicById(10, 1, ref count);
			Assert.AreEqual(id, Convert.ToInt32(page.Tables[0].Rows[0]["pic_id"]));
			Assert.GreaterOrEqual(count, 1);

			Assert.AreEqual(1, dao.DeletePicInfoByID(id.ToString()));
			Assert.AreEqual(0, dao.GetPicById(id).Tables[0].Rows.Count);
		}

		[Test]
		public void Layouts_AddEditListDelete()
		{
			string tag = Tag();
			DAOWeb_TB_Title dao = new DAOWeb_TB_Title();
			DTOWeb_TB_TITLE t = new DTOWeb_TB_TITLE();
			t.TI_NAME = tag + "城市规划"; t.TI_KEY = "规划"; t.TM_ID = 1; t.TI_UPPERID = 4; t.TI_OWNERDTID = 9913; t.TI_NEEDAUDIT = "1";
			t.TI_KIND = "2"; t.TI_EXTENDVALUE1 = "1"; t.TI_DELETEFLAG = "1"; t.TI_CREATETIME = DateTime.Now; t.TI_CONTENT = ""; t.TI_CODE = "";
			t.TI_KEYWORDRELATION = "1"; t.TI_PUBLISHTIME = DateTime.Now.ToShortDateString(); t.TI_PUBLISHDEPT = "规划局"; t.TI_SEQUENCE = 0;
			t.TI_BROWSENUM = 0; t.TI_EXTENDMEMO1 = "";
			Assert.AreEqual(1, dao.Add(t));
			Assert.AreEqual(1, dao.GetAllCount("guihualei", "9913", 1));
			DataRow row = dao.SelectViewBySortID(20, 1, "guihualei", "9913", 1).Tables[0].Rows[0];
			int id = Convert.ToInt32(row["ti_id"]);
			Assert.AreEqual(1, new DAOWeb_TB_TITLEMODEL().GetTMID(Convert.ToInt32(row["tm_id"]), "guihuazhengwen").Tables[0].Rows.Count);

			DTOWeb_TB_TITLE m = dao.GetModel(id);
			m.TI_NAME = tag + "规划修编";
			Assert.AreEqual(1, dao.Update(m));
			dao.Searchto = tag + "规划修编";
			Assert.AreEqual(1, dao.GetAllCount(4));

			Assert.AreEqual(1, dao.DeleteTitle(id));
			Assert.AreEqual(0, dao.GetAllCount("guihualei", "9913", 1));
		}
	}
}

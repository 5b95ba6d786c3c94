// Tests of convenience information (air quality, approval processes, bus lines, enterprises, house exchange, service info) through the DAOs their pages call.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// Every row these tests add carries the prefix m15t in a text column. Clean runs both before
	/// and after each test, so rows left by an aborted run are removed too.
	/// </summary>
	[TestFixture]
	public class ConvenienceInfoTests
	{
		[SetUp]
		[TearDown]
		public void Clean()
		{
			DBHelper.ExecuteNonQuery("delete from Web_AirMass where description like 'm15t%'");
			DBHelper.ExecuteNonQuery("delete from Web_ApprovalProcess where CompanyName like 'm15t%'");
			DBHelper.ExecuteNonQuery("delete from Web_BusLine where Company like 'm15t%'");
			DBHelper.ExecuteNonQuery("delete from Web_EnterpriseHy where EnterpriseCompany like 'm15t%'");
			DBHelper.ExecuteNonQuery("delete from Web_HouseExchange where NAME like 'm15t%'");
			DBHelper.ExecuteNonQuery("delete from Web_ServiceInfo where NAME like 'm15t%'");
		}

		/// <summary>
		/// Looks up a generated id by a text value that only one test row carries.
		/// </summary>
		static int Id(string sql, string value)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar(sql, "@v", value));
		}

		/// <summary>
		/// Counts only the rows whose column starts with the prefix. Other rows in these shared
		/// tables do not change the result.
		/// </summary>
		static int Count(DataSet ds, string column, string prefix)
		{
			int n = 0;
			foreach (DataRow r in ds.Tables[0].Rows)
				if (r[column].ToString().StartsWith(prefix))
					n++;
			return n;
		}

		// As AddAirMass.success_Click fills it: every field as the form's text.
		static DTOWeb_AirMass Air(string date, string api, string description)
		{
			DTOWeb_AirMass a = new DTOWeb_AirMass();
			a.titleDate = date;
			a.API_grain = api;
			a.API_sulfurdioxide = "30";
			a.API_nitrogen = "40";
			a.grade_grain = "II";
			a.grade_sulfurdioxide = "I";
			a.grade_nitrogen = "I";
			a.assess = "良";
			a.infectant = "可吸入颗粒物";
			a.description = description;
			a.selColor = "blue";
			a.ryhlColor = "green";
			a.ryhdColor = "yellow";
			return a;
		}

		[Test]
		public void AirMassAddEditListDelete()
		{
			DAOWeb_AirMass dao = new DAOWeb_AirMass();
			Assert.AreEqual(1, dao.Insert(Air("2026-12-12", "65", "m15t一")), "AddAirMass counts exactly one row as success");
			Assert.AreEqual(1, dao.Insert(Air("2026-12-13", "80", "m15t二")));
			// The insert does not return the new id, so the id is read back by the row's unique
			// description.
			int id = Id("select AirMassID from Web_AirMass where description = @v", "m15t一");

			DataRow r = dao.SelectAirMassByAirMassID(id).Tables[0].Rows[0];
			Assert.AreEqual("2026-12-12", r["titleDate"], "EditAirMass shows the day as entered");
			Assert.AreEqual("blue", r["selColor"]);

			// The day is reused in the form it was read back in. ryhdColor is changed as well, to
			// show the colour columns are written on update.
			DTOWeb_AirMass a = Air(r["titleDate"].ToString(), "70", "m15t一改");
			a.AirMassID = id;
			a.ryhdColor = "red";
			Assert.AreEqual(1, dao.Update(a));
			r = dao.SelectAirMassByAirMassID(id).Tables[0].Rows[0];
			Assert.AreEqual("70", r["API_grain"]);
			Assert.AreEqual("red", r["ryhdColor"]);

			DataSet all = dao.SelectAllAirMass();
			Assert.AreEqual(2, Count(all, "description", "m15t"));
			Assert.AreEqual(1, dao.SelectBySortId(1, 1).Tables[0].Rows.Count, "a page holds PageSize rows");

			Assert.AreEqual(1, dao.DeleteAirMass(id));
			Assert.AreEqual(0, dao.SelectAirMassByAirMassID(id).Tables[0].Rows.Count);
			// The row is already gone, so the delete affects no row and returns 0.
			Assert.AreEqual(0, dao.DeleteAirMass(id), "a second delete finds nothing: the list says no success");
		}

		[Test]
		public void AirMassRejectsADayThatIsNoDate()
		{
			// Text that is no date is turned down by the database itself. It surfaces as a
			// MySqlException, not as a return of 0.
			Assert.Throws<MySqlConnector.MySqlException>(() => new DAOWeb_AirMass().Insert(Air("昨天", "65", "m15t坏")));
		}

		[Test]
		public void AirMassEditOfAMissingReportFails()
		{
			DTOWeb_AirMass a = Air("2026-12-12", "65", "m15t无");
			// Id 0 matches no row, so Update affects nothing and returns 0.
			a.AirMassID = 0;
			Assert.AreEqual(0, new DAOWeb_AirMass().Update(a), "EditAirMass without Subject_ID says 修改失败");
		}

		static DTOApprovalProcess Approval(string date, string company, string handling)
		{
			DTOApprovalProcess p = new DTOApprovalProcess();
			p.BidDate = DateTime.Parse(date);
			p.CompanyName = company;
			p.Addressee = "王受理";
			p.Attn = "李经办";
			p.Telephone = "021-12345678";
			p.Handling = handling;
			return p;
		}

		[Test]
		public void ApprovalProcessAddEditQueryDelete()
		{
			DAOWeb_ApprovalProcess dao = new DAOWeb_ApprovalProcess();
			Assert.AreEqual(1, dao.InsertApprovalProcess(Approval("2026-11-20", "m15t甲公司", "已受理")));
			Assert.AreEqual(1, dao.InsertApprovalProcess(Approval("2026-12-05", "m15t乙公司", "办理中")));
			int id = Id("select ID from Web_ApprovalProcess where CompanyName = @v", "m15t甲公司");

			DTOApprovalProcess p = Approval("2026-11-21", "m15t甲公司", "已办结");
			p.ID = id;
			Assert.AreEqual(1, dao.UpdateApprovalProcess(p));
			DataRow r = dao.GetApprovalProcessByID(id).Tables[0].Rows[0];
			// BidDate comes back as a date value, so it is compared as a DateTime after
			// Convert.ToDateTime.
			Assert.AreEqual(new DateTime(2026, 11, 21), Convert.ToDateTime(r["BidDate"]));
			Assert.AreEqual("已办结", r["Handling"]);

			// The where-clause as QueryApprovalProcess builds it: dates, company name, handling.
			string where = "1=1 AND BidDate  >= '2026-12-01 0:0:0' AND BidDate   <= '2026-12-31 23:59:59' AND CompanyName like '%m15t%'";
			DataSet found = dao.GetApprovalProcessByWhere(where);
			// Only the second company's BidDate lies in the range. The edit above moved the first
			// company's date out of it.
			Assert.AreEqual(1, found.Tables[0].Rows.Count);
			Assert.AreEqual("m15t乙公司", found.Tables[0].Rows[0]["CompanyName"]);
			// Only the edited row has the handling 已办结.
			Assert.AreEqual(1, dao.GetApprovalProcessByWhere("1=1 AND CompanyName like '%m15t%' AND Handling = '已办结'").Tables[0].Rows.Count);
			Assert.AreEqual(1, dao.SelectByApprovalId(1, 2, "1=1 AND CompanyName like '%m15t%'").Tables[0].Rows.Count, "second page of one row");
			// GetAllApprovalProcess returns the whole table, so Count keeps only the two test
			// rows.
			Assert.AreEqual(2, Count(dao.GetAllApprovalProcess(), "CompanyName", "m15t"));

			Assert.AreEqual(1, dao.DeleteApprovalProcess(id));
			Assert.AreEqual(0, dao.GetApprovalProcessByID(id).Tables[0].Rows.Count);
		}

		[Test]
		public void BusLineAddListDelete()
		{
			DAOWeb_BusLine dao = new DAOWeb_BusLine();
			DTOWeb_BusLine b = new DTOWeb_BusLine();
			b.Company = "m15t公交一公司";
			b.Line = "m15路";
			b.StartPos = "火车站";
			b.EndPos = "体育馆";
			b.OrdPrice = "1";
			b.AirPrice = "2";
			b.AddTime = DateTime.Now;
			// The same DTO is inserted twice with only Company changed. The return value of
			// InsertBusLine is not checked.
			dao.InsertBusLine(b);
			b.Company = "m15t公交二公司";
			dao.InsertBusLine(b);

			Assert.AreEqual(2, Count(dao.GetAllBusLine(), "Company", "m15t"));
			Assert.AreEqual(1, dao.SelectBySortId(1, 2).Tables[0].Rows.Count, "a page holds PageSize rows");
			int id = Id("select ID from Web_BusLine where Company = @v", "m15t公交一公司");
			Assert.AreEqual(1, dao.DeleteBusLine(id), "VindicateBusLine counts exactly one row as success");
			Assert.AreEqual(1, Count(dao.GetAllBusLine(), "Company", "m15t"));
		}

		static DTOWeb_EnterpriseHy Enterprise(string type, string company)
		{
			DTOWeb_EnterpriseHy d = new DTOWeb_EnterpriseHy();
			d.EnterpriseType = type;
			d.EnterpriseCompany = company;
			d.EnterpriseProducts = "电子元件";
			d.EnterpriseRoad = "工业路8号";
			d.EnterprisePhone = "021-87654321";
			return d;
		}

		[Test]
		public void EnterpriseHyAddEditListDelete()
		{
			DAOWeb_EnterpriseHy dao = new DAOWeb_EnterpriseHy();
			Assert.AreEqual(1, dao.InsertEnterpriseHy(Enterprise("工业", "m15t电子厂")));
			Assert.AreEqual(1, dao.InsertEnterpriseHy(Enterprise("商贸", "m15t商店")));
			int id = Id("select ID from Web_EnterpriseHy where EnterpriseCompany = @v", "m15t电子厂");

			// A new DTO is passed, not the stored row, so every column is taken from it. Only the
			// type and the phone differ.
			DTOWeb_EnterpriseHy d = Enterprise("信息技术", "m15t电子厂");
			d.ID = id;
			d.EnterprisePhone = "021-11112222";
			Assert.AreEqual(1, dao.UpdateEnterpriseHy(d));
			DataRow r = dao.GetEnterpriseHyByID(id).Tables[0].Rows[0];
			Assert.AreEqual("信息技术", r["EnterpriseType"]);
			Assert.AreEqual("021-11112222", r["EnterprisePhone"]);

			Assert.AreEqual(2, Count(dao.GetAllEnterpriseHy(), "EnterpriseCompany", "m15t"));
			Assert.AreEqual(1, dao.SelectBySortId(1, 1).Tables[0].Rows.Count);
			Assert.AreEqual(1, dao.DeleteEnterpriseHy(id));
			Assert.AreEqual(0, dao.GetEnterpriseHyByID(id).Tables[0].Rows.Count);
		}

		// As addHouseInfo.success_Click fills it (month text + "-10").
		static DTOWeb_HouseExchange House(string name, string month, int sets)
		{
			DTOWeb_HouseExchange h = new DTOWeb_HouseExchange();
			h.NAME = name;
			h.bussinessType = "买卖";
			h.SetCount = sets;
			h.Area = 95.5f;
			h.Money = 123.45m;
			// StatTime is always day 10 of the given month.
			h.StatTime = DateTime.Parse(month + "-10");
			h.AddTime = DateTime.Now;
			h.Memo = "备注";
			return h;
		}

		[Test]
		public void HouseExchangeAddEditListDelete()
		{
			DAOWeb_HouseExchange dao = new DAOWeb_HouseExchange();
			Assert.AreEqual(1, dao.InsertHouseExchange(House("m15t东区", "2026-11", 12)));
			Assert.AreEqual(1, dao.InsertHouseExchange(House("m15t西区", "2026-12", 7)));
			int id = Id("select ID from Web_HouseExchange where NAME = @v", "m15t东区");

			// EditHouseInfo reads the row by position and splits the month out of StatTime.
			object[] row = dao.SelectHouseExchangeByHouseExchangeID(id).Tables[0].Rows[0].ItemArray;
			// StatTime comes back as text. Splitting it on '-' and joining the first two parts
			// gives year-month.
			string[] parts = row[6].ToString().Split('-');
			Assert.AreEqual("2026-11", parts[0] + '-' + parts[1]);
			// The row is read by position, so the indexes fix the column order of the select: 1
			// NAME, 2 type, 3 SetCount, 5 Money, 6 StatTime, 7 AddTime, 8 Memo.
			Assert.AreEqual("m15t东区", row[1]);
			Assert.AreEqual("买卖", row[2]);
			Assert.AreEqual("12", row[3].ToString());
			// The decimal 123.45 comes back with both places.
			Assert.AreEqual("123.45", row[5].ToString());
			Assert.AreEqual("备注", row[8]);
			DateTime added = DateTime.Parse(row[7].ToString());

			DTOWeb_HouseExchange h = House("m15t东区", "2026-10", 20);
			h.id = id;
			// The stored AddTime is passed back, so the update keeps the time the row was added.
			h.AddTime = added;
			Assert.AreEqual(1, dao.Update(h));
			row = dao.SelectHouseExchangeByHouseExchangeID(id).Tables[0].Rows[0].ItemArray;
			// After the edit, StatTime reads as year-month-day text with day 10 of the new month.
			Assert.AreEqual("2026-10-10", row[6]);
			Assert.AreEqual("20", row[3].ToString());

			Assert.AreEqual(2, Count(dao.GetAllHouseExchange(), "NAME", "m15t"));
			Assert.AreEqual(1, dao.SelectBySortId(1, 1).Tables[0].Rows.Count);
			Assert.AreEqual(1, dao.DeleteHouseExchange(id));
			Assert.AreEqual(1, Count(dao.GetAllHouseExchange(), "NAME", "m15t"));
		}

		static DTOWeb_ServiceInfo Service(string type, string name, string address)
		{
			DTOWeb_ServiceInfo s = new DTOWeb_ServiceInfo();
			s.InfoType = type;
			s.NAME = name;
			s.Address = address;
			s.Phone = "021-55556666";
			s.Code = "200000";
			s.WorkTime = "8:30-17:00";
			return s;
		}

		[Test]
		public void ServiceInfoAddEditQueryDelete()
		{
			DAOWeb_ServiceInfo dao = new DAOWeb_ServiceInfo();
			Assert.AreEqual(1, dao.InsertServiceInfo(Service("医院", "m15t中心医院", "人民路1号")));
			Assert.AreEqual(1, dao.InsertServiceInfo(Service("银行", "m15t工商银行", "人民路9号")));
			int id = Id("select ID from Web_ServiceInfo where NAME = @v", "m15t中心医院");

			// Only the address differs from the stored row.
			DTOWeb_ServiceInfo s = Service("医院", "m15t中心医院", "解放路2号");
			s.id = id;
			Assert.AreEqual(1, dao.UpdateServiceInfo(s));
			Assert.AreEqual("解放路2号", dao.GetServiceInfoByid(id).Tables[0].Rows[0]["Address"]);

			// The where-clause as VindicateServiceInfo builds it from QueryServiceInfo's type, name and address.
			Assert.AreEqual(1, dao.GetServiceInfoByWhere("1=1 AND InfoType = '银行' AND NAME like '%m15t%'").Tables[0].Rows.Count);
			Assert.AreEqual(2, dao.GetServiceInfoByWhere("1=1 AND NAME like '%m15t%'").Tables[0].Rows.Count);
			// The hospital's address was changed above, so only the bank still matches the address
			// filter.
			DataSet byAddress = dao.GetServiceInfoByWhere("1=1 AND NAME like '%m15t%' AND Address like '%人民路%'");
			Assert.AreEqual(1, byAddress.Tables[0].Rows.Count);
			Assert.AreEqual("m15t工商银行", byAddress.Tables[0].Rows[0]["NAME"]);
			// Two rows match at one row per page, so the second page holds one row.
			Assert.AreEqual(1, dao.SelectByInfoId(1, 2, "1=1 AND NAME like '%m15t%'").Tables[0].Rows.Count, "second page of one row");
			Assert.AreEqual(2, Count(dao.GetAllServiceInfo(), "NAME", "m15t"));

			Assert.AreEqual(1, dao.DeleteServiceInfo(id));
			Assert.AreEqual(0, dao.GetServiceInfoByid(id).Tables[0].Rows.Count);
		}
	}
}

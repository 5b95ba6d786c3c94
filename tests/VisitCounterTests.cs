// Tests of the visit counter: counting a visit through stat.aspx, and the statistics controls' queries.
using System;
using System.Data;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Admin.CounterInfo;
using DataBase;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class VisitCounterTests
	{
		// Each test runs in a fresh application domain (see Start).
		static void Fresh(CrossAppDomainDelegate body)
		{
			AppDomainSetup setup = new AppDomainSetup();
			// The new domain loads assemblies from the test assembly's folder and reads the test
			// run's own configuration file, so the connection string that Start checks is visible
			// inside it.
			setup.ApplicationBase = Path.GetDirectoryName(typeof(VisitCounterTests).Assembly.Location);
			setup.ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			AppDomain domain = AppDomain.CreateDomain("m18", null, setup);
			// The application's paths, which System.Web maps requests with (stat.aspx's HttpCookie reads its settings).
			domain.SetData(".appPath", Path.GetTempPath());
			// The virtual root "/" matches the application path that StatRequest passes to
			// SimpleWorkerRequest, so requests for /CounterInfo/stat.aspx fall inside the
			// application.
			domain.SetData(".appVPath", "/");
			try
			{
				// Every body passed here is a static method, so the delegate can run in the new
				// domain without carrying an object instance across.
				domain.DoCallBack(body);
			}
			finally
			{
				// Unloading in finally discards the culture, the configuration switch and any
				// HttpContext left behind, even when an assertion fails; the failure from
				// DoCallBack still reaches NUnit.
				AppDomain.Unload(domain);
			}
		}

		// Once System.Web reads its configuration (HttpUtility.HtmlEncode, a request), Mono hands appSettings over to the
		// web configuration, which has no web.config here, and SQLConn, reading the connection string on every call, finds
		// none: let System.Web take over now, then give the test run's configuration back. The site runs with culture
		// zh-CN (web.config globalization): the counter writes its dates as text in that form.
		static void Start()
		{
			Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
			System.Reflection.BindingFlags f = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
			// The concatenation is empty only when neither configuration API returns a connection
			// string, so this stops the test before the switch if the configuration file lacks it.
			Assert.IsNotEmpty(ConfigurationSettings.AppSettings["ConnectionString"] + ConfigurationManager.AppSettings["ConnectionString"]);
			// The current configuration objects are read from private static fields before
			// System.Web replaces them, so the two calls below can put them back.
			object settings = typeof(ConfigurationSettings).GetField("config", f).GetValue(null);
			object manager = typeof(ConfigurationManager).GetField("configSystem", f).GetValue(null);
			// The encoded result is discarded; the call exists only to make System.Web load its
			// configuration now, before the test runs, rather than later in the middle of a
			// request.
			HttpUtility.HtmlEncode("<");
			// This must follow the HtmlEncode call: restoring first would let System.Web's later
			// load replace the configuration again.
			typeof(ConfigurationSettings).GetMethod("ChangeConfigurationSystem", f).Invoke(null, new object[] { settings });
			typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", f).Invoke(null, new object[] { manager });
		}

		static string Tag()
		{
			// The tag is "m18" plus the first eight hex digits of a new GUID, eleven characters in
			// all, so each test can find and delete only the rows it wrote.
			return "m18" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		// A visit on the given day, written as stat.aspx writes it.
		static void Visit(DateTime t, string ip, string soft, string os, int width)
		{
			// No column list is given, so the values must follow CounterView's column order; for
			// 2001-03-04, a Sunday, @w is 0.
			DBHelper.ExecuteNonQuery("insert into CounterView values(@y, @m, @d, @h, @t, @w, @ip, '未知', '', '', 'http://127.0.0.1/web/index.htm', @soft, @os, @width, 0, 0, 0)",
				"@y", t.Year, "@m", t.Month, "@d", t.Day, "@h", t.Hour, "@t", t, "@w", (int)t.DayOfWeek, "@ip", ip, "@soft", soft, "@os", os, "@width", width);
		}

		static DataView Settings()
		{
			// Callers read only the first row of this view.
			return SQLConn.ExecuteSqlForDataSet("select * from CounterInfo").Tables[0].DefaultView;
		}

		/// <summary>
		/// A fake request for stat.aspx served from the temp folder, which lets a test choose the
		/// remote address, user agent, referrer and cookie.
		/// </summary>
		class StatRequest : SimpleWorkerRequest
		{
			readonly string ip, agent, referer, cookie;

			public StatRequest(string query, string ip, string agent, string referer, string cookie, TextWriter output)
				: base("/", Path.GetTempPath(), "CounterInfo/stat.aspx", query, output)
			{
				this.ip = ip; this.agent = agent; this.referer = referer; this.cookie = cookie;
			}

			public override string GetRemoteAddress() { return ip; }

			public override string GetUriPath() { return "/CounterInfo/stat.aspx"; }

			public override string GetFilePath() { return GetUriPath(); }

			public override string GetPathInfo() { return ""; }

			/// <summary>
			/// The leading "/" is trimmed because Path.Combine returns its second argument alone
			/// when that argument is rooted; "/CounterInfo/stat.aspx" maps to CounterInfo/stat.aspx
			/// under the temp folder.
			/// </summary>
			public override string MapPath(string virtualPath) { return Path.Combine(Path.GetTempPath(), virtualPath.TrimStart('/')); }

			public override string GetKnownRequestHeader(int index)
			{
				switch (index)
				{
					case HeaderUserAgent: return agent;
					case HeaderReferer: return referer;
					case HeaderHost: return "127.0.0.1:8080";
					// A null cookie means the request carries no Cookie header.
					case HeaderCookie: return cookie;
					default: return base.GetKnownRequestHeader(index);
				}
			}
		}

		// Runs stat.aspx's Page_Load for one request and returns what it wrote.
		static string Stat(string query, string ip, string agent, string referer, string cookie)
		{
			stat page = new stat();
			StringWriter output = new StringWriter();
			HttpContext context = new HttpContext(new StatRequest(query, ip, agent, referer, cookie, output));
			HttpContext.Current = context;
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			// The page's private context, request and response fields are set directly so that
			// Page_Load can use Request and Response without the page going through its normal
			// lifecycle.
			typeof(System.Web.UI.Page).GetField("_context", field).SetValue(page, context);
			typeof(System.Web.UI.Page).GetField("_request", field).SetValue(page, context.Request);
			typeof(System.Web.UI.Page).GetField("_response", field).SetValue(page, context.Response);
			typeof(stat).GetMethod("Page_Load", field).Invoke(page, new object[] { page, EventArgs.Empty });
			// The response is buffered; without this flush nothing reaches the StringWriter and
			// the returned text would be empty.
			context.Response.Flush();
			HttpContext.Current = null;
			return output.ToString();
		}

		[Test]
		public void Stat_CountsAVisitWithBrowserSystemScreenAndPlace()
		{
			Fresh(Stat_CountsAVisitWithBrowserSystemScreenAndPlaceBody);
		}

		static void Stat_CountsAVisitWithBrowserSystemScreenAndPlaceBody()
		{
			Start();
			Random r = new Random();
			// Each of the three parts after "10." is between 1 and 249, so the address is unlikely
			// to clash with other rows, and cleanup deletes by this address.
			string ip = "10." + r.Next(1, 250) + "." + r.Next(1, 250) + "." + r.Next(1, 250);
			long cip = new stat().getcip(ip);
			string place = Tag();
			DataTable before = SQLConn.ExecuteSqlForDataSet("select * from CountContent").Tables[0];
			// The inserted range runs from five below to five above the address's number from
			// getcip, so the lookup for this visitor lands in it and yields the tag as its place.
			DBHelper.ExecuteNonQuery("insert into ip (onip, offip, addj, addf) values (@on, @off, @j, @f)", "@on", cip - 5, "@off", cip + 5, "@j", place, "@f", "测试网段");
			try
			{
				string agent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
				string js = Stat("style=text&screenwidth=1366&referer=http://www.example.org/from/", ip, agent, "http://127.0.0.1:8080/web/index.htm", null);

				DataTable rows = DBHelper.ExecuteDataTable("select * from CounterView where vip=@ip", "@ip", ip);
				Assert.AreEqual(1, rows.Rows.Count);
				DataRow v = rows.Rows[0];
				Assert.AreEqual(place, v["vwhere"]);
				Assert.AreEqual("测试网段", v["vwheref"]);
				Assert.AreEqual("MSIE 6.x", v["vsoft"]);
				Assert.AreEqual("WinXP", v["vOS"]);
				Assert.AreEqual(1366, Convert.ToInt32(v["vwidth"]));
				Assert.AreEqual("http://www.example.org/from", v["vcome"], "the trailing / is cut");
				Assert.AreEqual("http://127.0.0.1:8080/web/index.htm", v["vpage"]);
				Assert.That((DateTime.Now - (DateTime)v["vtime"]).TotalMinutes, Is.LessThan(2));

				DataTable after = SQLConn.ExecuteSqlForDataSet("select * from CountContent").Tables[0];
				int vtop = Convert.ToInt32(after.Rows[0]["vtop"]);
				// The counter goes from nothing to 1 on an empty table and otherwise rises by one,
				// for example from 41 to 42.
				Assert.AreEqual(before.Rows.Count == 0 ? 1 : Convert.ToInt32(before.Rows[0]["vtop"]) + 1, vtop);
				// With style=text the page writes the total as a script call: vtop 42 plus an
				// old_count of 100 gives document.write("142").
				Assert.AreEqual("document.write(\"" + (vtop + Convert.ToInt32(Settings()[0]["old_count"])) + "\")", js);

				// With the refresh check on, a visitor whose "echo" cookie is still alive is not counted again.
				if (Settings()[0]["is_online"].ToString() == "True" && Settings()[0]["is_ipcheck"].ToString() == "True")
				{
					Stat("style=text", ip, agent, "http://127.0.0.1:8080/web/index.htm", Settings()[0]["myNameEn"] + "echo=lao=True");
					Assert.AreEqual(1, DBHelper.ExecuteDataTable("select * from CounterView where vip=@ip", "@ip", ip).Rows.Count);
				}
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from CounterView where vip=@ip", "@ip", ip);
				DBHelper.ExecuteNonQuery("delete from ip where addj = @j", "@j", place);
				// CountContent is put back as it was before the visit: emptied if it had no row,
				// otherwise restored to its saved values.
				if (before.Rows.Count == 0)
					SQLConn.ExecuteSql("delete from CountContent");
				else
					DBHelper.ExecuteNonQuery("update CountContent set today=@t, yesterday=@y, vdate=@d, vtop=@v, vhigh=@h, vhightime=@ht", "@t", before.Rows[0]["today"], "@y", before.Rows[0]["yesterday"],
						"@d", before.Rows[0]["vdate"], "@v", before.Rows[0]["vtop"], "@h", before.Rows[0]["vhigh"], "@ht", before.Rows[0]["vhightime"]);
			}
		}

		[Test]
		public void SoftAndIp_CountTheVisitsOfEachBrowserSystemAndIp()
		{
			Fresh(SoftAndIp_CountTheVisitsOfEachBrowserSystemAndIpBody);
		}

		static void SoftAndIp_CountTheVisitsOfEachBrowserSystemAndIpBody()
		{
			Start();
			string soft = Tag();
			string ip = "192.0.2." + new Random().Next(1, 250);
			// Two visits with the tag as both browser and system, so each count query returns the
			// text "2".
			Visit(DateTime.Now, ip, soft, soft, 1024);
			Visit(DateTime.Now, ip, soft, soft, 1024);
			try
			{
				tj_soft s = new tj_soft();
				Assert.AreEqual("2", s.howsoft(soft));
				Assert.AreEqual("2", s.howOS(soft));
				// A name with no visits gives "0".
				Assert.AreEqual("0", s.howsoft("O'Brien"), "a quote in the name is escaped");
				StringAssert.Contains("alt='1024，访问", s.show_width_data());
				StringAssert.Contains(">" + ip + "</a>", new tj_ip().show_ip_data());
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from CounterView where vsoft=@soft", "@soft", soft);
			}
		}

		[Test]
		public void DayWeekAndYear_CountTheVisitsOfAPastDay()
		{
			Fresh(DayWeekAndYear_CountTheVisitsOfAPastDayBody);
		}

		static void DayWeekAndYear_CountTheVisitsOfAPastDayBody()
		{
			Start();
			string soft = Tag();
			// 2001-03-04 was a Sunday; the visits fall at 10:30 and 15:30 that day and at 12:30 on
			// the 5th.
			DateTime day = new DateTime(2001, 3, 4, 10, 30, 0);
			Visit(day, "192.0.2.1", soft, "Other", 800);
			Visit(day.AddHours(5), "192.0.2.1", soft, "Other", 800);
			Visit(day.AddDays(1).AddHours(2), "192.0.2.1", soft, "Other", 800);
			try
			{
				tj_week.dv = Settings();
				tj_week w = new tj_week();
				// ToShortDateString formats with the zh-CN culture set by Start, the same form the
				// counter is expected to look dates up in.
				Assert.AreEqual(2, w.vdaycon(day.ToShortDateString()));
				Assert.AreEqual(1, w.vdaycon(day.AddDays(1).ToShortDateString()));
				// Chart of the last seven days: its first query (the earliest visit, "limit 1" on MariaDB) runs.
				StringAssert.Contains("星期", w.show_week_data(1));

				tj_month.dv = Settings();
				// All three visits fall in 2001, so the year chart reads 3.
				StringAssert.Contains("2001年，访问3次", new tj_month().show_month_data(4));
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from CounterView where vsoft=@soft", "@soft", soft);
			}
		}

		[Test]
		public void Hour_CountsTheVisitsOfTheCurrentHour()
		{
			Fresh(Hour_CountsTheVisitsOfTheCurrentHourBody);
		}

		static void Hour_CountsTheVisitsOfTheCurrentHourBody()
		{
			Start();
			tj_hour.dv = Settings();
			tj_hour h = new tj_hour();
			// The current hour is shifted by the adjtime setting, for example 23:10 with adjtime 2
			// gives hour 1; the visit below uses the same shift so that it lands in the hour being
			// counted.
			int hour = DateTime.Now.AddHours(int.Parse(tj_hour.dv[0]["adjtime"].ToString())).Hour;
			int before = h.vhourcon(hour);
			string soft = Tag();
			Visit(DateTime.Now.AddHours(int.Parse(tj_hour.dv[0]["adjtime"].ToString())), "192.0.2.2", soft, "Other", 800);
			try
			{
				Assert.AreEqual(before + 1, h.vhourcon(hour));
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from CounterView where vsoft=@soft", "@soft", soft);
			}
		}

		[Test]
		public void Come_CountsTheVisitsOfEachReferringSiteAndPage()
		{
			Fresh(Come_CountsTheVisitsOfEachReferringSiteAndPageBody);
		}

		static void Come_CountsTheVisitsOfEachReferringSiteAndPageBody()
		{
			Start();
			string soft = Tag();
			// Three referrers under one tagged host, two of them equal: the site count is 3, while
			// page /a counts 2 and page /b/c counts 1.
			foreach (string come in new string[] { "http://" + soft + ".example/a", "http://" + soft + ".example/a", "http://" + soft + ".example/b/c" })
				DBHelper.ExecuteNonQuery("insert into CounterView values(2001, 3, 4, 10, '2001-03-04 10:30:00', 0, '192.0.2.3', '未知', '', @come, '', @soft, 'Other', 800, 0, 0, 0)", "@come", come, "@soft", soft);
			try
			{
				// A site is the referrer up to its third "/".
				StringAssert.Contains("'http://" + soft + ".example，访问3次", new tj_come().show_come_data(0));
				string pages = new tj_come().show_come_data(1);
				StringAssert.Contains("'http://" + soft + ".example/a，访问2次", pages);
				StringAssert.Contains("'http://" + soft + ".example/b/c，访问1次", pages);
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from CounterView where vsoft=@soft", "@soft", soft);
			}
		}

		[Test]
		public void SQLConn_PassesOnTheDatabaseError()
		{
			Fresh(SQLConn_PassesOnTheDatabaseErrorBody);
		}

		static void SQLConn_PassesOnTheDatabaseErrorBody()
		{
			Start();
			// A single value for a table with more columns makes the database refuse the insert,
			// and SQLConn is expected to throw exactly Exception carrying the database's message.
			Exception e = Assert.Throws<Exception>(() => SQLConn.ExecuteSql("insert into CounterView values(1)"));
			StringAssert.Contains("Column count", e.Message);
		}
	}
}

// Stand-in for the Windows regional settings the site was written for: zh-CN with the short date "yyyy-M-d" (Mono's zh-CN writes "yyyy/M/d").
using System;
using System.Globalization;
using System.Threading;
using System.Web;

namespace Stubs.Web
{
	public class RegionalSettingsModule : IHttpModule
	{
		public void Init(HttpApplication app)
		{
			app.BeginRequest += OnBeginRequest;
		}

		public void Dispose()
		{
		}

		private static void OnBeginRequest(object sender, EventArgs e)
		{
			CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			culture.DateTimeFormat.ShortDatePattern = "yyyy-M-d";
			culture.DateTimeFormat.DateSeparator = "-";
			Thread.CurrentThread.CurrentCulture = culture;
			// web.config asks for utf-8 responses, but Mono names the charset in Content-Type only when Response.Charset is set;
			// without it a page that ends before its <meta charset> (ParentPage.TimeOut's alert) shows garbled Chinese.
			((HttpApplication)sender).Response.Charset = "utf-8";
		}
	}
}

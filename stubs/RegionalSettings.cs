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
		}
	}
}

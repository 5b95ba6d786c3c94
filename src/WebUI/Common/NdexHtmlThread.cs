/*
 * CreateHtml passes a URL and name straight to CreateIndexHtml.ConvertToHtml, and Url is a plain
 * stored property.
 */
using Common.HtmlGenerate;
using DataAccess;
namespace WebUI.Common
{
	/// <summary>
	/// HtmlThread 的摘要说明。
	/// </summary>
	public class NdexHtmlThread
	{
		public NdexHtmlThread()
		{
			
		}

		string _url=string.Empty;
		public string Url
		{
			get{return _url;}
			set{_url=value;}
		}


		public static void CreateHtml(string url,string name)
		{
			CreateIndexHtml.ConvertToHtml(url,name);
		}
	}
}

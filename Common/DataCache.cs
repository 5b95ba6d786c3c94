// The templates of the sub-sites held in the application cache under the key appSettings["CacheKey"], refreshed when a template is saved.
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using DataBase;

namespace Common
{
	public class DataCache
	{
		/// <summary>Whether the cache holds an entry under the key.</summary>
		public static bool IsExistCatch(string key)
		{
			return HttpRuntime.Cache[key] != null;
		}

		/// <summary>Loads the templates (Templatid, code, TemplatName, TemplatContent) into the cache under the key.</summary>
		public static void CreateCatch(string key)
		{
			DataTable table = DBHelper.ExecuteDataTable("select Templatid, code, TemplatName, TemplatContent from TB_SubWebSiteTemplate order by Templatid");
			HttpRuntime.Cache.Insert(key, table, null, Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration);
		}

		/// <summary>Reloads the cached templates.</summary>
		public static void UpdateCache(string key)
		{
			HttpRuntime.Cache.Remove(key);
			CreateCatch(key);
		}
	}
}

/*
 * Creates a new ImportUser web-service proxy on each call, with its endpoint Url read from the
 * ForumUserImportUrl app setting.
 */
using System.Configuration;
using DataAccess;
using DataCommon;

namespace WebUI.Common
{
	/// <summary>
	/// WebServiceFactory 的摘要说明。
	/// </summary>
	public class WebServiceFactory
	{
        public WebServiceFactory()
		{
		}
        /// <summary>
        /// 创建论坛用户导入服务
        /// </summary>
        /// <returns></returns>
        public static mh.cn.sh.xh.hd.ImportUser CreateImportUserService()
        {
            mh.cn.sh.xh.hd.ImportUser postService = new mh.cn.sh.xh.hd.ImportUser();

            postService.Url = ConfigurationSettings.AppSettings["ForumUserImportUrl"];

            return postService;
        }
        
    }
}

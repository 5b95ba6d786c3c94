/*
 * Exposes four AjaxPro methods to browser script: adding two integers, reporting whether a
 * nickname exists, fetching a dataset by id, and deleting a record by id. Each call builds its own
 * data access object.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxPro;
using DataAccess;

namespace WebUI.Common
{
	public class AjaxMethod
	{

		public AjaxMethod(){}
		[AjaxMethodAttribute()]
		public int reStr(int first,int sec)
		{
			int result;
			result = first + sec;
			return result;
		}

		[AjaxMethodAttribute()]
		public int IsHasNickName(string US_NICKNAME)
		{
			DAOWeb_TBUser dao_User=new DAOWeb_TBUser();
			DataSet ds=dao_User.GetTB_ROWCOUNTByNICKNAME(US_NICKNAME.Trim());
			// Any matching row means the nickname is taken, so the method returns 1.
			if(ds.Tables[0].Rows.Count>0)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		[AjaxMethodAttribute()]
		public DataSet ddlmodel(int id)
		{
			DAOWeb_TB_Info dao = new DAOWeb_TB_Info();
			DataSet ds = dao.ddlModel(id);
			return ds;
		}

		[AjaxMethodAttribute(HttpSessionStateRequirement.ReadWrite)]
		public void deletefujian(int id)
		{
			// Without an "orgDn" session value, the deletion is refused with an exception.
			if (HttpContext.Current.Session["orgDn"] == null)
				throw new UnauthorizedAccessException("服务器连接超时，请重新登录！");
			DAOWeb_TB_InfoCommunuique dao = new DAOWeb_TB_InfoCommunuique();
			dao.Delete(id);
		}
	}
}

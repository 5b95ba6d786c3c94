/*
 * Redirects to the attachment add page when no information record exists yet for the ti_id and
 * tm_id query values, and otherwise to the edit page for that record.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Admin.proclaim
{
	/// <summary>
	/// tz 的摘要说明。
	/// </summary>
	public class tz : System.Web.UI.Page
	{
		#region 页面加载

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			if(Request.QueryString["ti_id"].ToString()!=""&&Request.QueryString["tm_id"].ToString()!="")
			{
				// ti_id, tm_id and opp must all be in the query string, since a missing one makes
				// ToString throw, and both ids must parse as integers.
				string ti_id=Request.QueryString["ti_id"].ToString();
				string tm_id=Request.QueryString["tm_id"].ToString();
				string opp=Request.QueryString["opp"].ToString();
				DataAccess.DAOWeb_TB_Info daoInfo=new DataAccess.DAOWeb_TB_Info();
				int info_id=daoInfo.GetInfoId(int.Parse(ti_id),int.Parse(tm_id));
				// A result of 0 from GetInfoId is taken to mean there is no record.
				if(info_id==0)
                     //如果没有相应的文章则转到添加页面
					  Response.Redirect("addfujian.aspx?ti_id="+ti_id+"&tm_id="+tm_id+"&opp="+opp+"");
				else
					Response.Redirect("editfujian.aspx?in_id="+info_id+"&ti_id="+ti_id+"&tm_id="+tm_id+"&opp="+opp+"");
			}
		}
		#endregion
		#region OnInit
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET WEB 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

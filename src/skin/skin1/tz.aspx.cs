/*
 * Forwards a subject link, and both Subject_ID and Subject_Name query values must be present or
 * ToString throws. One particular Subject_Name goes to the ConnworkSL page with MailSortCode QZXX
 * and wd_Code set to the code of the subject's parent. Every other name goes to the info list with
 * the same two values passed on.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.skin.skin1
{
	/// <summary>
	/// tz 的摘要说明。
	/// </summary>
	public class tz : System.Web.UI.Page
	{
		DataAccess.DAOWeb_Subject daosubject=new DataAccess.DAOWeb_Subject();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string Subject_ID=Request.QueryString["Subject_ID"].ToString();
			string Subject_Name=Request.QueryString["Subject_Name"].ToString();
			if(Subject_Name=="区长信箱")
            {
				string Code=daosubject.GetCodeById(daosubject.GetParentIDByID(Subject_ID));
				Response.Redirect("../../ConnworkSL/VindicateConnworkSL.aspx?MailSortCode=QZXX&wd_Code=" + Code + "&Code=QZXX_SAMPLEHEAD");
			}
			else
				Response.Redirect("../../InfoMrg/InfoList.aspx?Subject_ID="+Subject_ID+"&Subject_Name="+Subject_Name+"");
		
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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

/*
 * Shows one appraisal record as its date and its idea text. The record is read through
 * DAOWeb_TB_APPRAISE.GetModel using the ap_id query value.
 */
using System;
using System.Web; 
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls; 
using Microsoft.Web.UI.WebControls;
using DataAccess;
using DataCommon;
namespace Admin.appraise
{
	/// <summary>
	/// Content 的摘要说明。
	/// </summary>
	public class Content : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox txtname;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE ; 
		/// <summary>
		/// Created with each page object, so every request gets its own DAO and DTO; dtoapp is then
		/// replaced by the object that GetModel returns.
		/// </summary>
		DAOWeb_TB_APPRAISE daoapp = new DAOWeb_TB_APPRAISE();
		DTOWeb_TB_APPRAISE dtoapp = new DTOWeb_TB_APPRAISE();
		protected string SkinPath
		{
			get { return this.Skin;} 
			set { this.Skin=value;}
		}
		protected System.Web.UI.WebControls.Label labtime;
		protected System.Web.UI.HtmlControls.HtmlTableCell TD1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// A missing ap_id makes ToString throw, and a non-numeric one makes int.Parse
				// throw; nothing catches either.
				int id=int.Parse(Request.QueryString["ap_id"].ToString());
				dtoapp=daoapp.GetModel(id);
				labtime.Text =dtoapp.AP_TIME.ToShortDateString();
				txtname.Text=dtoapp.AP_IDEA.ToString();
			}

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

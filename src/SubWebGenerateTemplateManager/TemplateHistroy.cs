/*
 * Shows a stored template backup read-only. On first load with a non-empty tb_id query value, it
 * loads that backup record and fills the template name and content text boxes.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;

namespace Admin.SubWebGenerateTemplateManager
{
	/// <summary>
	/// TemplateHistroy 的摘要说明。
	/// </summary>
	public class TemplateHistroy : ParentPage
	{
        #region 页面控件
        protected System.Web.UI.WebControls.TextBox txt_templatename;
        protected System.Web.UI.WebControls.TextBox txt_content;
        #endregion
        #region 页面加载
        private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack&&Request.QueryString["tb_id"]!=null&&Request.QueryString["tb_id"].ToString()!=string.Empty)
			{
				// int.Parse throws if tb_id is not numeric, and the page then fails to load.
				int tb_id=int.Parse(Request.QueryString["tb_id"]);
				Bind(tb_id);
			}

		}
		#endregion
		
		#region 绑定 填充字段
		private void Bind(int tb_id)
		{
			DAOWeb_TB_TemplatewebsiteBackup dao=new DAOWeb_TB_TemplatewebsiteBackup();
			// The record's TemplateName and contentbackup fields go straight into the two text
			// boxes.
			DTOWeb_TB_TemplatewebsiteBackup dto=dao.GetModel(tb_id);
			txt_templatename.Text=dto.TemplateName;
			txt_content.Text = dto.contentbackup;
		}
		#endregion


		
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

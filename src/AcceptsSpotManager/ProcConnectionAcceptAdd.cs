/*
 * Searches proceedings by the department chosen in SelectButton1 and by the name typed in
 * txtProcName, and lists the matches in lbxcontent. Each item shows the "name" column and posts
 * "pr_id" as its value. A search runs only when Submit1 is clicked, and Page_Load shows the
 * ProcWebUrl app setting on every request.
 */
using System.Data;
using Common;
using DataAccess;
using DataCommon.SearchModel;
using System;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.SelectControl;

namespace Admin.AcceptsSpotManager
{
	/// <summary>
	/// ProcConnectionAcceptAdd 的摘要说明。
	/// </summary>
	public class ProcConnectionAcceptAdd : ParentPage
	{
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.ListBox lbxcontent;
		protected System.Web.UI.WebControls.TextBox txtProcName;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit2;

		/// <summary>
		/// 加载页，显示事项网站地址
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// This runs on postbacks as well, so the box always shows the current configured value
			// rather than any edit posted back.
			TextBox1.Text=ConfigurationSettings.AppSettings["ProcWebUrl"].ToString().Trim();
				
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		

		private void BindList()
		{
			SearchProceeding search=new SearchProceeding();
			// An empty selection passes an empty string, which leaves the department filter to the
			// search model's handling of "".
			search.DT_ID=(SelectButton1.SelectedValue=="")?"":SelectButton1.SelectedValue;
			search.PR_NAME=(txtProcName.Text.Trim()=="")?"":txtProcName.Text.Trim();

			DAOWeb_TB_PROCEEDING dao=new DAOWeb_TB_PROCEEDING();
			DataSet ds=dao.GetProcDsByModel(search);
			
			// When nothing is found, the list is cleared first so that results from a previous
			// search do not remain next to the "not found" alert.
			if (!PublicMethod.isDSExists(ds)) 
			{lbxcontent.Items.Clear();this.AlertMessage("没找到相关事项");}
			else PublicMethod.DateBindListBox(lbxcontent, ds,"name","pr_id");
		}

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			BindList();
		}

	}
}

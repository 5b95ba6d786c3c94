/*
 * Adds one work category. On a valid submit it fills a category DTO from the trimmed name and
 * sequence boxes and inserts it through the data-access object. A result of 1 queues a client
 * script that moves from this add page to the list page; any other result shows a failure alert.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.SortWorkManager
{
	/// <summary>
	/// SortWorkAdd 的摘要说明。
	/// </summary>
	public class SortWorkAdd : ParentPage
	{
		/// <summary>
		/// Passes reads and writes through to the Skin member inherited from ParentPage.
		/// </summary>
		protected string SkinPath
		{
			get{return  this.Skin;}
			set{this.Skin=value;}
		}

		protected System.Web.UI.WebControls.TextBox txt_sortName;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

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

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
				DataCommon.DTOWeb_TB_SORTWORK dtoSortWork=new DataCommon.DTOWeb_TB_SORTWORK();
				DataAccess.DAOWeb_TB_SORTWORK daoSortWork=new DataAccess.DAOWeb_TB_SORTWORK();

				dtoSortWork.SW_NAME=txt_sortName.Text.Trim();
				// Convert.ToDecimal throws a FormatException on empty or non-numeric text, and
				// this handler does not catch it.
				dtoSortWork.SW_SEQUENCE=Convert.ToDecimal(txt_SORT.Text.Trim());

				int intFlag=daoSortWork.insertSortWork(dtoSortWork);
				if(intFlag==1)
					Page.RegisterStartupScript("gg","<script language=javascript>GoToNextPage('SortWorkAdd.aspx','SortWorkList.aspx');</script>");
				else
					AlertMessage("添加失败！");
			}
		}
		protected System.Web.UI.WebControls.TextBox txt_SORT;
	}
}

/*
 * Collects a new site template's name, three HTML page bodies, memo and date from the form and
 * stores them as one record. Nothing happens on first load; the work is done in the button
 * handler. It copies the text boxes into a DTO, passes that DTO to the data-access insert and
 * writes a client script chosen by the row count the insert returns.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Admin.SiteTemplate
{
	/// <summary>
	/// AddSiteTemplateInfo 的摘要说明。
	/// </summary>
	public class AddSiteTemplateInfo : ParentPage
	{
		protected System.Web.UI.WebControls.DropDownList Dropdownlist1; 
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button success; 
		protected System.Web.UI.WebControls.TextBox TxtNAME;
		protected System.Web.UI.WebControls.TextBox TxtClassType;
		protected System.Web.UI.WebControls.TextBox TxtTraffic; 
		protected System.Web.UI.WebControls.TextBox TxtCure; 
		protected System.Web.UI.WebControls.TextBox TxtSpecify;
		protected System.Web.UI.WebControls.TextBox Memo;
		protected System.Web.UI.WebControls.RangeValidator SetCount1; 
	 
		public string text;
		protected System.Web.UI.WebControls.TextBox MainPageHtml;
		protected System.Web.UI.WebControls.TextBox ListPageHtml;
		protected System.Web.UI.WebControls.TextBox DetailPageHtml;

		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox TxtDateTime; 

		public string text1;



		/// <summary>
		/// Reads and writes the inherited Skin value directly, with no extra logic.
		/// </summary>
		protected string SkinPath
		{
			get {return Skin;}
			set {Skin=value;}
		}
						 
 

		private void Page_Load(object sender, System.EventArgs e)
		{ 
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
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Runs when the page posts back through the success button, after the page's own load.
		/// </summary>
		private void success_Click(object sender, System.EventArgs e)
		{    
		 

	  
			DataCommon.DTOWeb_SitTemplateExchange theDTOWeb_SitTemplateExchange = new DataCommon.DTOWeb_SitTemplateExchange();                   

				theDTOWeb_SitTemplateExchange.Name=this.TxtNAME.Text;
				theDTOWeb_SitTemplateExchange.MainPageHtml=this.MainPageHtml.Text;
				theDTOWeb_SitTemplateExchange.ListPageHtml=this.ListPageHtml.Text;
				theDTOWeb_SitTemplateExchange.DetailPageHtml=this.DetailPageHtml.Text;

			theDTOWeb_SitTemplateExchange.Memo=this.Memo.Text;
			// DateTime.Parse throws a FormatException on an empty or unparseable date, and this
			// handler does not catch it.
			theDTOWeb_SitTemplateExchange.AddTime=DateTime.Parse(this.TxtDateTime.Text);
			DataAccess.DAOWeb_SitTemplateExchange theDAOWeb_SitTemplateExchange = new DataAccess.DAOWeb_SitTemplateExchange();
			int num = theDAOWeb_SitTemplateExchange.InsertSiteTemplateExchange(theDTOWeb_SitTemplateExchange); 

			// Only a return of exactly 1 counts as success. The success script waits for window
			// load and then calls the page-level GoToNextPage to move to the list. Any other count
			// shows a failure alert instead.
			if (num == 1)
			Response.Write("<script language=javascript for=window event=onload>GoToNextPage('添加成功！','SiteTemplateList.aspx');</script>");
			else
			Response.Write("<script language=javascript>alert('添加失败！');</script>"); 
		}



	}
}

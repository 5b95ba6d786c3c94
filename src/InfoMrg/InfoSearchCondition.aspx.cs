/*
 * Collects search criteria for content: a start time, an end time, a keyword and a category chosen
 * with a select button. On OK, if the dates are not in reverse order, the raw texts and the
 * category value go into the session under startTime, endTime, keyword and categoryId, and the
 * browser is redirected to InfoSearchResult.aspx. Reset clears the inputs and the category but
 * leaves the session as it is.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Common;
using DataAccess;
using DataCommon;

namespace Admin.InfoMrg
{
	/// <summary>
	/// InfoSearchCondition 的摘要说明。
	/// </summary>
	public class InfoSearchCondition : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox tbStartTIME;
		protected System.Web.UI.WebControls.TextBox tbEndTIME;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbMailCategory;
		protected System.Web.UI.WebControls.TextBox tbKey;
		protected System.Web.UI.WebControls.Button tbOK;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button btnReset;
	
		/// <summary>
		/// Unlike the list pages, this page can also assign Skin through the setter.
		/// </summary>
		public string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin=value;
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{}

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
			this.tbOK.Click += new System.EventHandler(this.tbOK_Click);
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			this.tbStartTIME.Text=string.Empty;
			this.tbEndTIME.Text=string.Empty;
			this.tbKey.Text=string.Empty;
			// Value and text are both cleared, so the select button shows no category.
			this.sbMailCategory.SelectedValue=string.Empty;
			this.sbMailCategory.SelectedText=string.Empty;
		}

		private void tbOK_Click(object sender, System.EventArgs e)
		{
			// Dates are compared only when both are given; text that is not a date is
			// not compared.
			DateTime endTime, startTime;
			// When the end is earlier, an alert is written into the response and nothing is
			// stored, so the form is shown again.
			if(this.tbEndTIME.Text!=string.Empty && this.tbStartTIME.Text!=string.Empty && DateTime.TryParse(this.tbEndTIME.Text, out endTime) && DateTime.TryParse(this.tbStartTIME.Text, out startTime) && endTime< startTime)
				Response.Write("<script language=javascript>alert('结束时间不能小于开始时间');</script>");
			else
			{
				// The raw texts are stored, not the parsed dates, so text that is not a date still
				// reaches the session.
				Session["startTime"]=this.tbStartTIME.Text;
				Session["endTime"]=this.tbEndTIME.Text;
				Session["keyword"]=this.tbKey.Text;
				Session["categoryId"]=this.sbMailCategory.SelectedValue;
			
				//切换到搜索结果页面
				Response.Redirect("InfoSearchResult.aspx");
			}
		}

	}
}

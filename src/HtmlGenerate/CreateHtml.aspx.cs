/*
 * Code-behind for a form whose one working action, Button1, turns every content item in a chosen
 * date range into a static HTML file. It reads the matching rows through
 * DAOWeb_Content.SearchByDate and passes each row's contentid to CreateHtmlFile.ConvertToHtml, one
 * at a time.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using Common.HtmlGenerate;
namespace Admin.HtmlGenerate
{
	public class CreateHtml : ParentPage
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.Button Button1;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DatePicker1;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbBeginDate;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbEndDate;
		protected System.Web.UI.WebControls.TextBox txtStartID;
		protected System.Web.UI.WebControls.TextBox txtEndID;
		protected System.Web.UI.WebControls.Button Button2;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
		protected System.Web.UI.WebControls.Button Button5;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DatePicker3;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DatePicker2;
        protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.TextBox TxtLine;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton ParentSubjectButton;
		protected System.Web.UI.WebControls.Button success;
		DataAccess.DAOWeb_Content contentDAO = new DataAccess.DAOWeb_Content();
		protected string SkinPath
		{
			set
			{
				Skin = value;
			}
			get
			{
				return Skin;
			}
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void success_Click(object sender, System.EventArgs e)
		{

		}


		/// <summary>
		/// Generation stops at the first contentid whose conversion throws. Items converted before
		/// it keep their files, and the alert shows the exception message. When the range matches
		/// no rows, nothing is written and no alert appears.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			System.Data.DataSet ds=contentDAO.SearchByDate(dbBeginDate.Text,dbEndDate.Text);


			// Expects SearchByDate to return a DataSet with at least one table.
			if (ds.Tables[0].Rows.Count>0)
			{
				
				try 
				{
					for (int i=0;i<ds.Tables[0].Rows.Count;i++)
						Common.HtmlGenerate.CreateHtmlFile.ConvertToHtml(ds.Tables[0].Rows[i]["contentid"].ToString());
					Response.Write("<script>alert('添加成功')</script>");
				}
				catch (Exception ex)
				{
					Response.Write("<script>alert('添加失败" + ex.Message + "')</script>");
				}

			}            
		
		}

		private void dbEndDate_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Button2 and Button5 are wired to these empty handlers, so their clicks only post back.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
		}
	}
}

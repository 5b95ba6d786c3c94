/*
 * Edits one site-exchange record chosen by the Subject_ID query value, which SiteList's edit icon
 * supplies. On the first request Page_Load loads the record with SelectSiteBySiteID and copies its
 * columns into the text boxes. The save button posts back to btnOk_Click, which reads the ID from
 * the query string again, builds a DTO from the boxes and calls Update. Without a Subject_ID the
 * boxes stay empty and the save sends ID 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
namespace Admin.Site
{
	public class EditSiteInfo : ParentPage
	{
		protected string SkinPath
		{
			get
			{
				return this.Skin;
			}
			set{this.Skin = value;}
		}
		protected System.Web.UI.WebControls.TextBox TxtDateTime;
		protected System.Web.UI.WebControls.TextBox Memo;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator4;
		/// <summary>
		/// Starts at 0 on every request because each request gets a new page instance, so
		/// btnOk_Click has to recover the ID from the query string itself.
		/// </summary>
		public int AirID = 0;
		public string text;
		protected System.Web.UI.WebControls.TextBox Domain;
		protected System.Web.UI.WebControls.TextBox DirPath;
		protected System.Web.UI.WebControls.TextBox ColumnRootId;
		protected System.Web.UI.WebControls.TextBox AddUserName;
		protected System.Web.UI.WebControls.TextBox MainPageHtml;
		protected System.Web.UI.WebControls.TextBox ListPageHtml;
		protected System.Web.UI.WebControls.TextBox DetailPageHtml;
		protected System.Web.UI.WebControls.TextBox TextModel;

		public string text1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
		

			if(!(IsPostBack))
			{
				//判断查询字符串是否为空
				if(Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"].ToString() != "")
				{
					//查询字符串不为空的时候
					string strPolicyId = Request.QueryString["Subject_ID"];


					DAOWeb_SitExchange dao = new DAOWeb_SitExchange(); //创建dao
					// Convert.ToInt32 throws FormatException when Subject_ID is not a whole
					// number.
					AirID = Convert.ToInt32(strPolicyId);


					DataSet ds = new DataSet();
					ds = dao.SelectSiteBySiteID(AirID);
					
					
				
					// The yyyy-MM-dd text is what DateTime.Parse reads back in btnOk_Click, so the
					// date survives the round trip through the box.
					this.TxtDateTime.Text = String.Format("{0:yyyy-MM-dd}",ds.Tables[0].Rows[0]["AddTime"]);

					//提供栏目ID栏目的类型
					this.TextModel.Text = ds.Tables[0].Rows[0].ItemArray[1].ToString();

					// AddTime is read by column name but the other boxes by position, so they
					// depend on the column order of SelectSiteBySiteID's result; position 8 is
					// never read.
					this.MainPageHtml.Text = ds.Tables[0].Rows[0].ItemArray[2].ToString();

					this.ListPageHtml.Text = ds.Tables[0].Rows[0].ItemArray[3].ToString();

					

					this.DetailPageHtml.Text = ds.Tables[0].Rows[0].ItemArray[4].ToString();

					this.Domain.Text = ds.Tables[0].Rows[0].ItemArray[5].ToString();

					this.DirPath.Text = ds.Tables[0].Rows[0].ItemArray[6].ToString();
                    
					this.ColumnRootId.Text = ds.Tables[0].Rows[0].ItemArray[7].ToString();
	
					
					this.AddUserName.Text = ds.Tables[0].Rows[0].ItemArray[9].ToString();

					this.Memo.Text = ds.Tables[0].Rows[0].ItemArray[10].ToString();

				}
			}

		}

		/// <summary>
		/// Wired to the success button in InitializeComponent.
		/// </summary>
		public void btnOk_Click(object sender, System.EventArgs e)
		{

			DAOWeb_SitExchange dao = new DAOWeb_SitExchange();
			DataCommon.DTOWeb_SitExchange dto = new DTOWeb_SitExchange();

			//判断查询字符串是否为空
			if(Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"].ToString() != "")
			{
				// When Subject_ID is absent, AirID keeps its initial 0 and that ID is sent to
				// Update.
				AirID = Convert.ToInt32(Request.QueryString["Subject_ID"]);
			}


			dto.ID = AirID;
			// TextModel is filled on load but not copied into the DTO, so changes typed into it
			// are not sent by this handler.
			dto.MainPageHtml = this.MainPageHtml.Text;
			dto.ListPageHtml = this.ListPageHtml.Text;
			dto.DetailPageHtml = this.DetailPageHtml.Text;
			dto.Domain = this.Domain.Text;
			dto.DirPath =this.DirPath.Text;
			// Non-numeric ColumnRootId or an unreadable date throws FormatException before Update
			// is reached.
			dto.ColumnRootId = Convert.ToInt32(this.ColumnRootId.Text);
			dto.AddUserName = this.AddUserName.Text;
			dto.Memo = this.Memo.Text;
			dto.AddTime = DateTime.Parse(this.TxtDateTime.Text);

			int num = dao.Update(dto);

			// A return of 1 from Update counts as success and moves to the list page; any other
			// value shows the failure alert.
			if(num == 1 )
			{
				Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','SiteList.aspx');</script>");
			}
			else
			{
				Response.Write("<script language=javascript>alert('修改失败！');</script>");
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
			this.success.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

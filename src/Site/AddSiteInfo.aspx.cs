/*
 * Adds one site-exchange record through a Web form. On the first request Page_Load fills the
 * add-user box from the session and binds the name list from the DAO. Choosing a name posts back
 * to DropDownList_SelectedIndexChanged, which copies that entry's three page URLs into the text
 * boxes. success_Click then gathers every box into a DTO and inserts it. The selected item's text
 * becomes the record name, while its value (the ID) is used only for the URL lookup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;

namespace Admin.Site
{
	/// <summary>
	/// AddSiteInfo 的摘要说明。
	/// </summary>
	public class AddSiteInfo : ParentPage
	{
		/// <summary>
		/// Passes straight through to Skin inherited from ParentPage, so reading and writing it
		/// changes the same skin value.
		/// </summary>
		protected string SkinPath
		{
			get
			{
				return this.Skin;
			}
			set{this.Skin = value;}
		}
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.TextBox TxtClassType;
		protected System.Web.UI.WebControls.TextBox TxtDateTime;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox Memo;
		protected System.Web.UI.WebControls.RangeValidator SetCount1;
		public string text;
		protected System.Web.UI.WebControls.TextBox DirPath;
		protected System.Web.UI.WebControls.TextBox ColumnRootId;
		protected System.Web.UI.WebControls.TextBox AddUserName;
		protected System.Web.UI.WebControls.TextBox txtDomain;
		protected System.Web.UI.WebControls.TextBox MainPageHtml;
		protected System.Web.UI.WebControls.TextBox ListPageHtml;
		protected System.Web.UI.WebControls.TextBox DetailPageHtml;
		protected System.Web.UI.WebControls.DropDownList DropDownList;
		public string text1;


		private void Page_Load(object sender, System.EventArgs e)
		{
			
				if (!Page.IsPostBack)
				
				{
					// Session["UserName"] must be set before this page is first requested; a
					// missing key makes ToString throw a NullReferenceException.
					this.AddUserName.Text=Session["UserName"].ToString();

					DAOWeb_SitExchange dao = new DAOWeb_SitExchange(); //创建对象
					DataSet ds = new DataSet(); //创建数据集

					ds = dao.GetSitExchangeName();

					this.DropDownList.DataSource = ds;
					this.DropDownList.DataTextField = "Name"; //显示Name
					this.DropDownList.DataValueField = "ID"; //保存ID值
					this.DropDownList.DataBind();
				}
			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the Load and click handlers are
			// attached before the framework raises those events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DropDownList.SelectedIndexChanged += new System.EventHandler(this.DropDownList_SelectedIndexChanged);
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void success_Click(object sender, System.EventArgs e)
		{
			DataCommon.DTOWeb_SitExchange dto = new DataCommon.DTOWeb_SitExchange();

			// DateTime.Parse here and Convert.ToInt32 below throw FormatException on text they
			// cannot read, and nothing in this handler catches it.
			dto.AddTime = DateTime.Parse(this.TxtDateTime.Text);
			//提供下拉列表框里的文本值
			dto.Name = this.DropDownList.SelectedItem.Text;
			dto.MainPageHtml = this.MainPageHtml.Text;
			dto.ListPageHtml = this.ListPageHtml.Text;
			dto.DetailPageHtml = this.DetailPageHtml.Text;
			dto.Domain = this.txtDomain.Text;
			dto.DirPath = this.DirPath.Text;
			dto.ColumnRootId = Convert.ToInt32(this.ColumnRootId.Text);
			dto.Memo = this.Memo.Text;
			dto.AddUserName = this.AddUserName.Text;

			DAOWeb_SitExchange dao = new DAOWeb_SitExchange();
			int num = dao.InsertSiteExchange(dto);

			// A return of 1 from InsertSiteExchange counts as success; any other value shows the
			// failure alert and leaves the form as it was posted.
			if(num == 1 )
			{
				// The script is bound to the window's onload event, so GoToNextPage gets the
				// message and the list page only after the page has loaded.
				Response.Write("<script language=javascript for=window event=onload>GoToNextPage('添加成功！','SiteList.aspx');</script>");
			}
			else
			{
				Response.Write("<script language=javascript>alert('添加失败！');</script>");
			}
			
		}

		private void DropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//显示相对应的URL
			DAOWeb_SitExchange daosit = new DAOWeb_SitExchange();
			System.Data.DataSet dataSet = new DataSet();
			dataSet = daosit.GetSitExchangeHtml(Convert.ToInt32(this.DropDownList.SelectedValue));

			// Columns are read by position, the first three columns of the first row in the order
			// GetSitExchangeHtml returns them; an empty result throws on Rows[0].
			this.MainPageHtml.Text = dataSet.Tables[0].Rows[0].ItemArray[0].ToString(); //提供HTML首页URL
			this.ListPageHtml.Text = dataSet.Tables[0].Rows[0].ItemArray[1].ToString();//提供列表页URL
			this.DetailPageHtml.Text = dataSet.Tables[0].Rows[0].ItemArray[2].ToString();//提供正文页URL
		}
		#endregion
	}
}

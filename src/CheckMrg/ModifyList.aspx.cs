/*
 * Shows a paged grid of content records from Busi_ContentSubject.GetContentTheBacked for one
 * department, user and status, with an edit link on each row. The first request copies the
 * department and user ids from session into hidden fields, sets the status to 2 and binds. Later
 * pager postbacks rebind from those hidden values. DataGridBind fills the grid with one page and
 * fetches the unpaged set only to count rows for the pager.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Admin.CheckMrg
{
	public class ModifyList : ParentPage
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		/// <summary>
		/// These hidden fields keep the filters in the posted form, so a pager postback rebinds
		/// with the same values; DataGridBind parses each with Convert.ToInt32, so they must hold
		/// integer text.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden PublishDeptID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden PublishStatus;
		protected System.Web.UI.HtmlControls.HtmlInputHidden UserID;
		/// <summary>
		/// Exposes the inherited Skin value, used to build the edit icon path under ../skin/images.
		/// </summary>
		protected string SkinPath
		{
			get
			{
				return this.Skin;
			}
			set
			{
				Skin = value;
			}
		}
		public Beyondbit.mh.Admin.Control.head Head1;
	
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
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				string Module = string.Empty;
				string Menu = string.Empty;
				Module = Request.QueryString["Module"] == null ? "" : Request.QueryString["Module"].ToString();
				Menu = Request.QueryString["Menu"] == null ? "" : Request.QueryString["Menu"].ToString();
				this.Head1.SetTitle(Module,Menu);
				// Both session entries must exist and hold integer text: a missing key throws
				// here, and non-numeric text throws later in DataGridBind.
				PublishDeptID.Value = Session["orgDn"].ToString();
				UserID.Value = Session["ldapStr"].ToString();
				PublishStatus.Value = "2";
				// False selects the paged query, starting at the pager's current page.
				this.DataGridBind(false);
			}
		}
	
		/// <summary>
		/// 取被退稿的信息
		/// </summary>
		/// <param name="PublishDept">发布部门</param>
		/// <param name="Status">状态</param>
		/// <returns></returns>
		public DataSet GetContentTheBacked(int PublishDeptID,int UserID,int Status)
		{
			Common.Busi_ContentSubject BCS = new Common.Busi_ContentSubject();
			DataSet ds = BCS.GetContentTheBacked(PublishDeptID,UserID,Status);
			// Msg shows when no DataSet or an empty first table comes back; DataGridBind calls
			// this overload after the paged one, so this result is what finally sets Msg.
			if(ds == null || ds.Tables[0].Rows.Count == 0)
			{
				Msg.Visible = true;
			}
			else
			{
				Msg.Visible = false;
			}
			return ds;
		}
		/// <summary>
		/// 取被退稿的信息
		/// </summary>
		/// <param name="PublishDept">发布部门</param>
		/// <param name="Status">状态</param>
		/// <param name="pageSize">每页记录数</param>
		/// <param name="pageIndex">当前页数</param>
		/// <returns></returns>
		public DataSet GetContentTheBacked(int PublishDeptID,int UserID,int Status,int pageSize,int pageIndex)
		{
			Common.Busi_ContentSubject BCS = new Common.Busi_ContentSubject();
			// pageIndex is 1-based; DataGridBind adds one to the pager's 0-based index.
			DataSet ds = BCS.GetContentTheBacked(PublishDeptID,UserID,Status,pageSize,pageIndex);
			if(ds == null || ds.Tables[0].Rows.Count == 0)
			{
				Msg.Visible = true;
			}
			else
			{
				Msg.Visible = false;
			}
			return ds;
		}
		
		/// <summary>
		/// 兼职单位，转换第三方提供的信息
		/// </summary>
		/// <param name="ds"></param>
		public void ChangeData(DataSet ds)
		{
			// Sets each row's Department to the company attribute of the element whose dn equals
			// the session's ldapStr, as returned by the UserService at the CentralismUrl app
			// setting; the lookup depends only on the session, so every row gets the same value,
			// and rows keep their Department when nothing matches.
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
				mh.centralism.UserService web = new mh.centralism.UserService();
				web.Url = System.Configuration.ConfigurationSettings.AppSettings["CentralismUrl"].ToString();
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					xDoc.LoadXml(web.getUserInfo(Session["ldapStr"].ToString(),"").OuterXml);
					System.Xml.XmlNode node = xDoc.DocumentElement.SelectSingleNode("descendant::*[@dn='" + Session["ldapStr"].ToString() + "']");
					if(node != null)
					{
						row["Department"] = node.Attributes["company"].Value;
					}
				}
			}
		}
		
		/// <summary>
		/// 绑定DataGrid
		/// </summary>
		public void DataGridBind(bool IsGetAllData)
		{
			DataSet ds = null;
			if(IsGetAllData)
			{
				ds = GetContentTheBacked(Convert.ToInt32(PublishDeptID.Value),Convert.ToInt32(UserID.Value),Convert.ToInt32(PublishStatus.Value));
			}
			else
			{
				// Example: PageSize 10 and CurrentPageIndex 2 request pageIndex 3.
				ds = GetContentTheBacked(Convert.ToInt32(PublishDeptID.Value),Convert.ToInt32(UserID.Value),Convert.ToInt32(PublishStatus.Value),TPager1.PageSize,TPager1.CurrentPageIndex + 1);
			}
			DataSet ds1 = null;
			// With 23 matching rows the pager gets RecordCount 23 whichever page is shown.
			ds1 = GetContentTheBacked(Convert.ToInt32(PublishDeptID.Value),Convert.ToInt32(UserID.Value),Convert.ToInt32(PublishStatus.Value));
	
			this.DataGrid1.DataSource = ds;
			this.DataGrid1.DataBind();
			if(ds1 != null && ds1.Tables[0].Rows.Count > 0)
			{
				this.TPager1.RecordCount =  ds1.Tables[0].Rows.Count;
			}
			else
			{
				this.TPager1.RecordCount = 0;
			}
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows carry a DataRowView; header, footer and pager items are skipped.
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				DataRow row = ((DataRowView)e.Item.DataItem).Row;
				int ContentID = 0;
				int SubjectID = 0;
				// A null contentID or SubjectID puts 0 in the link.
				if(!row.IsNull("contentID"))
				{
					ContentID = Convert.ToInt32(row["contentID"]);
		
				}
				if(!row.IsNull("SubjectID"))
				{
					SubjectID = Convert.ToInt32(row["SubjectID"]);
				}
				System.Web.UI.HtmlControls.HtmlImage EditButton = new System.Web.UI.HtmlControls.HtmlImage();
				// The row template must contain an HtmlImage with ID EditButton; FindControl
				// supplies the image that is used.
				EditButton = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				EditButton.Src = "../" + this.SkinPath + "/images/icon3.gif";
				EditButton.Attributes["style"] = "cursor:hand";
				// Backslashes and apostrophes in the raw URL are percent-encoded so the return
				// path cannot end the single-quoted JavaScript string, e.g. ?a='x' becomes
				// ?a=%27x%27.
				EditButton.Attributes["onclick"] = "javascript:window.location='../InfoMrg/AddInfo.aspx?ContentID=" + ContentID + "&Subject_ID=" + SubjectID + "&Code=XXSH_Manage&type=6&retPath=" + Request.RawUrl.Replace("\\", "%5C").Replace("'", "%27") + "'";
			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// Rebinds the newly selected page using the filters held in the hidden fields.
			this.DataGridBind(false);
			
		}

	}
}

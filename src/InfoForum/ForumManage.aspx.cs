/*
 * Moderation screen for forum comments. The "operate" query value selects a tab: 0 and 1 are
 * status filters and 2 shows all comments. When "Conditon" is present, search fields saved in
 * Session are turned into a SQL WHERE fragment kept in ViewState. Page_Load picks the data source
 * and binds the grid; the paging methods then rebind it to one page of results with a total count
 * for TPager1. Grid actions delete comments, set status 1 ("success") or status 0 ("cancel") on
 * the checked rows, and rebind. Changing the tab redirects to a fresh GET.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls;
using DataAccess;
using DataCommon;


namespace Admin.InfoForum
{
	/// <summary>
	/// ForumManage 的摘要说明。
	/// </summary>
	public class ForumManage : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button cancel;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.Button ad;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		/// <summary>
		/// Holds the return value of the last DeleteInfoForum call made in this request; it starts
		/// at 0 because a new page instance serves each request.
		/// </summary>
		private int result = 0;

		/// <summary>
		/// Only assigned from the query string on the first load; it is not kept in ViewState, so
		/// on postbacks it is null.
		/// </summary>
		public string ForumID;
		/// <summary>
		/// Selected tab value ("0", "1" or "2"), kept in ViewState so that pager postbacks can
		/// rebuild the same listing.
		/// </summary>
		public string query { get { return (string)ViewState["query"]; } set { ViewState["query"] = value; } }
		/// <summary>
		/// Search WHERE fragment, kept in ViewState so paging keeps the filter. A redirect to a new
		/// GET without "Conditon" leaves it null.
		/// </summary>
		public string sqlcondition { get { return (string)ViewState["sqlcondition"]; } set { ViewState["sqlcondition"] = value; } }

        /// <summary>
        /// 皮肤目录 路径
        /// </summary>
        public string SkinPath
        {
            get { return Skin; }
        }

		#region 页面设计器代码
		//评论管理页面
		
		public DataAccess.DAOWeb_InfoForum pubTypeDictDao = new DataAccess.DAOWeb_InfoForum();       
		#region Web Form 设计器生成的代码

		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip1;
		protected System.Web.UI.WebControls.DataGrid grdForum;
		//***********************************窗体载入处理线程***********************************
		private void Page_Load(object sender, System.EventArgs e)
		{

			// All selection and initial binding happens on the first GET; postbacks rely on
			// ViewState and the event handlers.
			if(!IsPostBack)
			{
				// Each non-empty search field adds one clause, joined with " and", with single
				// quotes doubled. For example, title a'b and user x give: Memo like'%a''b%' and
				// `User`  like '%x%'.
				if(Request.QueryString["Conditon"]!=null && Request.QueryString["Conditon"].ToString() !="")
				{
					string tbTitle = Convert.ToString(Session["tbTitle"]);
					string tbUser = Convert.ToString(Session["tbUser"]);
					string tbIP = 	Convert.ToString(Session["tbIP"]);
					string tbDataTimeStart = 	Convert.ToString(Session["tbDataTimeStart"]);
					string	tbDataTimeEnd =	Convert.ToString(Session["tbDataTimeEnd"]);

					string strWhere ="";

					if(tbTitle!=string.Empty && tbTitle!=null)
						strWhere="Memo like'%"+tbTitle.Replace("'","''")+"%'";

					if(tbUser!=""  && tbUser!=null)
					{
						if(strWhere!=string.Empty)
							strWhere+=" and";

						strWhere += " `User`  like '%" + tbUser.Replace("'","''") + "%'"; 
					}


					if(tbIP!=""  && tbIP!=null)
					{
						if(strWhere!=string.Empty)
							strWhere+=" and";

						strWhere +="  IP like '%"+ tbIP.Replace("'","''") + "%'";				
					}
				  
					if(tbDataTimeStart!=""  && tbDataTimeStart!=null)
					{
						if(strWhere!=string.Empty)
							strWhere+=" and";
						strWhere += " AddTime>= '" + tbDataTimeStart.Replace("'","''") + "'"; 					
					}
				    
					if(tbDataTimeEnd!=""  && tbDataTimeEnd!=null)
					{
						if(strWhere!=string.Empty)
							strWhere+=" and";
						strWhere += " AddTime <='" + tbDataTimeEnd.Replace("'","''") + "'"; 
					}

					// Only set when a search was requested; otherwise any earlier value is kept.
					sqlcondition = strWhere;
			
				}

				if(Request.QueryString["operate"]!=null && Request.QueryString["operate"].ToString() !="")
				{
					query=Request.QueryString["operate"];
					// Convert.ToInt32 throws on a non-numeric operate value. The tab index follows
					// the same number.
					TabStrip1.SelectedIndex=Convert.ToInt32(query);
					ForumID=query;
					// Status 1 is shown as approved, so the approve button is hidden on tab 1 and
					// the revoke button on tab 0. Tab 2 shows both.
					if(ForumID=="1") success.Visible=false;
					else if(ForumID=="0") cancel.Visible=false;
					else {
						success.Visible=true;
						cancel.Visible=true;
					}
				}

				DataSet ds=new DataSet();
				DataAccess.DAOWeb_InfoForum infoForum=new DataAccess.DAOWeb_InfoForum();
				// For tab 2, a stored search condition takes the place of the full list.
				if(ForumID=="1" || ForumID=="0"){
					ds=infoForum.SelectBySTID(Convert.ToInt32(ForumID));
					grdForum.DataSource=ds;
					grdForum.DataBind();
				}
				else if(ForumID=="2" && sqlcondition!="" && sqlcondition!=null)
				{
					ds=infoForum.SelectBycondition(sqlcondition);
					grdForum.DataSource=ds;
					grdForum.DataBind();
				}
				else if(ForumID=="2"){
					ds=infoForum.SelectAllInfoForum();
					grdForum.DataSource=ds;
					grdForum.DataBind();
				}
				else{
					// Without a usable operate value the page falls back to status 0 and stores
					// query "0", so later paging uses the status path.
					cancel.Visible=false;
					query="0";
					ds=infoForum.SelectBySTID(0);
					grdForum.DataSource=ds;
					grdForum.DataBind();
				}
													 
				SubjectDelete.ImageUrl = "../"+SkinPath+"/images/delete.gif";	

				// Without rows the buttons get no client confirm handlers.
				if(grdForum.Items.Count>0) // 如果有记录存在，按钮则可用
				{
					SubjectDelete.Attributes["onClick"]  ="javascript:return del();";
					success.Attributes["onClick"]="javascript:return  Auditing();";
				}

				// PageDataGrid also routes to PageDatabystatus when a search condition is stored,
				// so only tab 2 without a search uses SelectBySortId.
				if(query=="1" || query=="0")
					PageDatabystatus();	
				else
					PageDataGrid();
			} // end if(!IsPostBack)
		}

		/// <summary>
		/// Rebinds the unpaged status-1 list; used after revoking.
		/// </summary>
		public void DataGridBind()
		{
			DataSet ds=new DataSet();
			DataAccess.DAOWeb_InfoForum infoForum=new DataAccess.DAOWeb_InfoForum();
			ds=infoForum.SelectBySTID(1);
			grdForum.DataSource=ds;
			grdForum.DataBind();
		}

		/// <summary>
		/// Rebinds the unpaged status-0 list; used after approving and after deleting on tab 0.
		/// </summary>
		public void DataGridBinder()
		{
			DataSet ds=new DataSet();
			DataAccess.DAOWeb_InfoForum infoForum=new DataAccess.DAOWeb_InfoForum();
			ds=infoForum.SelectBySTID(0);
			grdForum.DataSource=ds;
			grdForum.DataBind();
		}

		/// <summary>
		/// Rebinds every comment, unpaged; used after deleting on tab 2.
		/// </summary>
		public void DataBinderAllInfoForum()
		{
			DataSet ds=new DataSet();
			DataAccess.DAOWeb_InfoForum infoForum=new DataAccess.DAOWeb_InfoForum();
			ds=infoForum.SelectAllInfoForum();
			grdForum.DataSource=ds;
			grdForum.DataBind();
		}
		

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
			this.TabStrip1.SelectedIndexChange += new System.EventHandler(this.TabStrip1_SelectedIndexChange);
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.success.Click += new System.EventHandler(this.success_Click);
			this.cancel.Click += new System.EventHandler(this.cancel_Click);		
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.grdForum.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdForum_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
		    this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void grdForum_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//判断datagrid的类型，只有当是数据行的时候才对控件进行处理。
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRow TRow=((DataRowView)e.Item.DataItem).Row;				
				HyperLink HlinkForumCheck=e.Item.FindControl("HyperlinkForum") as HyperLink;
				HyperLink HlinkContent=e.Item.FindControl("ContentTITLE") as HyperLink;
				Label statuslabel=e.Item.FindControl("status") as Label;	
				// Columns are read by position, so this depends on the DAO's column order: 0 is
				// the comment id, 1 the content id, 2 the comment text and 5 the status.
				string contentID=TRow.ItemArray[1].ToString();				
				DataAccess.DAOWeb_Content contentDao=new DataAccess.DAOWeb_Content();					
				DataSet ds=new DataSet();				
				// One content lookup per grid row.
				ds=contentDao.GetContentBycontentID(Convert.ToInt32(contentID));
				// When the content row is missing, the method returns before the links, the status
				// label or the select-all check are filled for that row.
				if(ds.Tables[0].Rows.Count==0)
					return;
				string contentTitle=ds.Tables[0].Rows[0].ItemArray[1].ToString();
				// Titles of 20 or more characters are cut to the first 20. A 25-character title
				// shows 20 characters; shorter ones show whole.
				if(contentTitle.Length>=20)
					HlinkContent.Text=contentTitle.Substring(0,20);
				else
					HlinkContent.Text=contentTitle;
				HlinkContent.NavigateUrl="ForumManage.aspx?operate=2";
				string Text=TRow.ItemArray[2].ToString();			
				// The text is cut before HTML encoding, so the 20-character limit counts source
				// characters, not entities.
				if(Text.Length>=20)
					HlinkForumCheck.Text=HttpUtility.HtmlEncode(Text.Substring(0,20));
				else
					HlinkForumCheck.Text=HttpUtility.HtmlEncode(Text);
			
				int forumID=Convert.ToInt32(TRow.ItemArray[0]);

				// The content title is appended to the query string as is.
				HlinkForumCheck.NavigateUrl="InfoView.aspx?id="+forumID+"&ContentName="+contentTitle+"";
				// Status "1" is labelled approved; any other value is labelled pending.
				if(TRow.ItemArray[5].ToString()=="1")
					statuslabel.Text="审核";
				else
					statuslabel.Text="未审核";
				//当表头的“全选”选项中的check打上时，选中datagrid的check；当表头的“全选”选项中的check去除时，去除datagrid中的check
				if(SelectAll.Checked)
				{
					// Applying select-all during binding keeps rows checked after any rebind while
					// the header box stays ticked.
					HtmlInputCheckBox chk=new HtmlInputCheckBox();
					chk=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					chk.Checked=true;
				}
			}
		}
			#endregion

		/// <summary>
		/// Deletes each checked row. The ids come from DataKeys at the same item index, so the
		/// grid's DataKeyField must hold the comment id.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				DataAccess.DAOWeb_InfoForum infoForum=new DataAccess.DAOWeb_InfoForum();
				foreach(DataGridItem Item in grdForum.Items)
				{
					HtmlInputCheckBox chk=new HtmlInputCheckBox();
					int forumId=Convert.ToInt32(grdForum.DataKeys[Item.ItemIndex]);
					chk=(HtmlInputCheckBox)Item.FindControl("IsSelected");
					if(chk.Checked==true)
						result=infoForum.DeleteInfoForum(forumId);
				}
				// Only the last checked deletion's result is tested. With nothing checked, result
				// stays 0 and no message appears.
				if(result==1)
					Response.Write("<script language=javascript>alert('评论信息删除成功！');</script>");
				// The postback URL still carries the original query string, so the grid is rebound
				// to the same tab: missing or "0" gives status 0, and "2" gives all comments.
				if(Request.QueryString["operate"]==null || Request.QueryString["operate"].ToString()=="0")
					DataGridBinder();
				else if(Request.QueryString["operate"].ToString()=="1")
					DataGridBind();
				else if(Request.QueryString["operate"].ToString()=="2")
					DataBinderAllInfoForum();
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('评论信息删除失败！');</script>");
			}
		}	

		/// <summary>
		/// Sets status 1 on each checked row, then shows the pending (status 0) list again.
		/// </summary>
		private void success_Click(object sender, System.EventArgs e)
		{
			int operate=0;			
			try
			{
				foreach(DataGridItem Item in grdForum.Items)
				{
					HtmlInputCheckBox chk;
					chk=(HtmlInputCheckBox)Item.FindControl("IsSelected");
					int Id=System.Convert.ToInt32(grdForum.DataKeys[Item.ItemIndex]);
					if(chk.Checked==true)
					{
						DataAccess.DAOWeb_InfoForum infoForum=new DataAccess.DAOWeb_InfoForum();
						// operate keeps only the last update's return value, which decides whether
						// the confirmation is sent.
						operate=infoForum.UpdateInfoForum(Id,1);

					}
				}
				DataGridBinder();
				// The script block is bound to the window onload event, so the client function
				// GoToNextPage runs after the page has loaded and is given the message and the
				// tab-0 URL.
				if(operate==1)
					Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('评论信息审核通过！','ForumManage.aspx?operate=0')</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('评论信息审核失败！');</script>");
			}
		}

		/// <summary>
		/// Mirror of success_Click: sets status 0 on the checked rows and rebinds the approved
		/// (status 1) list.
		/// </summary>
		private void cancel_Click(object sender, System.EventArgs e)
		{
			int operate=0;			
			try
			{
				foreach(DataGridItem Item in grdForum.Items)
				{
					HtmlInputCheckBox chk;
					chk=(HtmlInputCheckBox)Item.FindControl("IsSelected");
					int Id=System.Convert.ToInt32(grdForum.DataKeys[Item.ItemIndex]);
					if(chk.Checked==true)
					{
						DataAccess.DAOWeb_InfoForum infoForum=new DataAccess.DAOWeb_InfoForum();
						operate=infoForum.UpdateInfoForum(Id,0);
					}
				}
				// An exception in the loop skips this rebind and the confirmation, and emits only
				// the failure alert.
				DataGridBind();
				if(operate==1)
					Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('评论信息审核不通过！','ForumManage.aspx?operate=1')</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript  for=window event=onload>alert('评论信息审核失败！');</script>");
			}
		}
	
		/// <summary>
		/// Pager entry point. Status tabs and searches go to PageDatabystatus; otherwise it fetches
		/// one page of all comments.
		/// </summary>
		private void PageDataGrid()
		{
			if(query=="1" || query=="0")
				PageDatabystatus();
			else if(sqlcondition !="" && sqlcondition!=null)
				PageDatabystatus();
			else{
				
				// The pager index is zero-based and is sent as CurrentPageIndex + 1, so pager
				// index 0 asks the DAO for page 1.
				DataSet ds = pubTypeDictDao.SelectBySortId(TPager1.PageSize,TPager1.CurrentPageIndex + 1);
				DataSet info = pubTypeDictDao.SelectAllInfoForum();
				if (ds == null || ds.Tables[0].Rows.Count == 0)
					Msg.Visible = true;
				else
					Msg.Visible = false;
				grdForum.DataSource=ds;
				grdForum.DataBind();	
				// The total count comes from loading every comment and counting the rows.
				if(info != null && info.Tables[0].Rows.Count > 0)
					TPager1.RecordCount = info.Tables[0].Rows.Count;
				else 
					TPager1.RecordCount=0;	
			}
		}

		/// <summary>
		/// A stored search condition takes priority over the status tab. Without one, it filters on
		/// "Status=" plus the tab number, so query "1" gives Status=1.
		/// </summary>
		private void PageDatabystatus()
		{
			// The page uses the search condition, and the total uses the same condition unpaged.
			if(sqlcondition!="" && sqlcondition!=null)
			{

				DataSet ds = pubTypeDictDao.SelectByStatusId(sqlcondition,TPager1.PageSize,TPager1.CurrentPageIndex + 1);
				DataSet info = pubTypeDictDao.SelectBycondition(sqlcondition);
				if (ds == null || ds.Tables[0].Rows.Count == 0)
					Msg.Visible = true;
				else 
					Msg.Visible = false;

				grdForum.DataSource=ds;
				grdForum.DataBind();
				if(info != null && info.Tables[0].Rows.Count > 0)
					TPager1.RecordCount = info.Tables[0].Rows.Count;
				else 
					TPager1.RecordCount = 0;
			}
			else
			{
				// Convert.ToInt32 requires query to hold a number here.
				int statusID=Convert.ToInt32(query);
				string strWhere="Status="+statusID;
			
				DataSet ds=pubTypeDictDao.SelectByStatusId(strWhere,TPager1.PageSize,TPager1.CurrentPageIndex + 1);
				// For query "0" and "1" the page is bound and the total is taken from the full
				// status list.
				if(query=="0" ||query=="1"){
					DataSet info=pubTypeDictDao.SelectBySTID(Convert.ToInt32(query));
					if (ds == null || ds.Tables[0].Rows.Count == 0)
						Msg.Visible = true;
					else 
						Msg.Visible = false;

					grdForum.DataSource=ds;
					grdForum.DataBind();
					if(info != null && info.Tables[0].Rows.Count > 0)
						TPager1.RecordCount = info.Tables[0].Rows.Count;
					else 
						TPager1.RecordCount = 0;
				}
			}
		}

		/// <summary>
		/// Runs on a postback, so the ViewState values query and sqlcondition decide which listing
		/// is paged.
		/// </summary>
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{	
			PageDataGrid();
		}
		/// <summary>
		/// Redirects to a fresh GET for the chosen tab, so Page_Load rebuilds the grid; the stored
		/// search condition is dropped.
		/// </summary>
		private void TabStrip1_SelectedIndexChange(object sender, System.EventArgs e)
		{
			if(TabStrip1.SelectedIndex==0)
				Response.Redirect("ForumManage.aspx?operate=0");
			else if(TabStrip1.SelectedIndex==1)
				Response.Redirect("ForumManage.aspx?operate=1");
			else if(TabStrip1.SelectedIndex==2)
				Response.Redirect("ForumManage.aspx?operate=2");
		}
//表头的“全选”选项中的check状态改变事件
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			//当表头的“全选”选项中的check打上时，选中datagrid的check；当表头的“全选”选项中的check去除时，去除datagrid中的check
			if(SelectAll.Checked)
			{
				// Ticks or clears every visible row checkbox to match the header box.
				foreach(DataGridItem Item in grdForum.Items)
				{
					HtmlInputCheckBox chk=new HtmlInputCheckBox();
					chk=(HtmlInputCheckBox)Item.FindControl("IsSelected");
					chk.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem Item in grdForum.Items)
				{
					HtmlInputCheckBox chk=new HtmlInputCheckBox();
					chk=(HtmlInputCheckBox)Item.FindControl("IsSelected");
					chk.Checked=false;
				}
			}
		}

	}
}

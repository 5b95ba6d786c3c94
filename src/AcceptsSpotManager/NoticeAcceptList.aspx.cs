/*
 * Lists notice or department-news content for one accept spot, chosen by the IsName and as_id
 * query values. On first load the query values are turned into a SearchNoticAndtbts model, which
 * is stored in ViewState through the search property. Paging, deleting and re-sequencing then
 * reuse that stored model on postback. PageDataGrid is the single path that queries a page of rows
 * and binds the grid and pager. After a delete or sequence save, AlertMessage gets this page's URL
 * with the same IsName and as_id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon.SearchModel;
using DataCommon;
using Beyondbit.CService.WebControls;

namespace Admin.AcceptsSpotManager
{
	/// <summary>
	/// NoticeAcceptList 的摘要说明。
	/// </summary>
	public class NoticeAcceptList : ParentPage
	{
		#region 定义的属性
		/// <summary>
		/// 内容分类
		/// </summary>
		public string IsName
		{
			get 
			{
				return this._isname;
			}
			set
			{
				this._isname = value;
			}
		}
		/// <summary>
		/// 内容类别id
		/// </summary>
		public string IsValue
		{
			get 
			{
				// Kept in ViewState so the edit links built during later postbacks still get the
				// category; it is an empty string if never set.
				object o=this.ViewState["IsValue"];
				return o==null?string.Empty:(string)o;
			}
			set
			{
				this._isvalue = value;
				this.ViewState["IsValue"]=value;
			}
		}

		#endregion 
		#region 定义的控件
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.HtmlControls.HtmlTableCell adminVisble;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
		protected System.Web.UI.WebControls.Label lblAccepSortName;		
		#endregion
		#region 定义的变量
		private string _isname=string.Empty;
		private string _isvalue=string.Empty;
		#endregion
		#region 构造函数
		public NoticeAcceptList()
		{
		}
		#endregion
		#region 自定义事件

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if( !IsPostBack )
			{
				TPager1.PageSize =10;
				// If the client script returns false, the browser cancels the postback, so
				// SubjectDelete_Click does not run.
				SubjectDelete.Attributes["onClick"]="javascript:return del(5);";//添加删除确认
				// getStr is passed 40, so the spot name is cut to that limit before the label text
				// is added.
				lblAccepSortName.Text=GetAcceptNameByAs_ID()+"网下受理点：";
				///对请求的参数进行检测
				if ((Request.QueryString["IsName"]!=null && Request.QueryString["IsName"].ToString().Trim()!="") && (Request.QueryString["as_id"]!=null && Request.QueryString["as_id"].ToString().Trim()!=""))
				{
					if(!IsPostBack)
					{
						SearchNoticAndtbts search=new SearchNoticAndtbts();
						// "0" selects notices (IsNotice "gonggao") and "1" department news
						// ("bmdt"); any other value gets the error alert instead of a grid.
						switch (Request.QueryString["IsName"].ToString())
						{
							case "0":
								this._isname="公告";
								this.IsValue="0";
								search.IsNotice="gonggao";
								// QueryString lookups ignore case, so "AS_ID" reads the same value
								// that was checked as "as_id".
								search.AS_ID=Request.QueryString["AS_ID"].ToString();
								// Storing the new model in ViewState lets the paging, delete and
								// sort postbacks query the same spot and category.
								this.search=search;
								this.PageDataGrid();
								break;
							case "1":
								this._isname="部门动态";
								search.IsNotice="bmdt";
								this.IsValue="1";
								search.AS_ID=Request.QueryString["AS_ID"].ToString();
								this.search=search;
								this.PageDataGrid();
								break;
							default:
								AlertMessage("错误访问","AcceptsSpotList.aspx",false);
								break;
						}
					}
				}
				else
				{
					AlertMessage("错误访问","AcceptsSpotList.aspx",false);
				}
			}
		}
		/// <summary>
		/// 获取受理点的名称
		/// </summary>
		/// <returns></returns>
		private string GetAcceptNameByAs_ID()
		{
			DataAccess.DAOWeb_TB_ACCEPTSSPOT daoaccepts = new DAOWeb_TB_ACCEPTSSPOT();
			DataCommon.DTOWeb_TB_ACCEPTSSPOT aceeptModel = daoaccepts.GetTB_ACCEPTSSPOTModel(System.Convert.ToInt32(Request.QueryString["as_id"]) );
			return Common.PublicMethod.getStr(aceeptModel.AS_Name,40);
		}


		/// <summary>
		/// Queries the current page through the ViewState search model and binds the grid and
		/// pager; the record count is read from the model after the DAO call fills it.
		/// </summary>
		private void PageDataGrid()
		{
			DAOWeb_Content daoContent =new DAOWeb_Content();
			this.search.IsGetRecordCount=true;
			// The pager index starts at 0 and the search page at 1: pager index 2 asks for page 3.
			this.search.CurrentPage = TPager1.CurrentPageIndex+1;
			this.search.IsPagination=true;
			this.search.PageSize = 10;
			System.Data.DataSet ds = daoContent.GetWeb_Content_ListPage(this.search);
			int count = this.search.RecordCount ;
			Common.PublicMethod.DataBindGrid(grdBusLine,ds);
			// With no rows, the Msg label is shown and the pager gets a count of 0.
			if(count>0)
			{
				Msg.Visible = false;
				TPager1.RecordCount=count;
			}
			else
			{
				Msg.Visible = true;
				TPager1.RecordCount=0;
			}
		}

		/// <summary>
		/// Sets the IsSelected checkbox on every row of the current grid page to match SelectAll;
		/// each row template must contain an HtmlInputCheckBox with that id.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			//全选复选框的执行程序..
			HtmlInputCheckBox myCheck;
			if (SelectAll.Checked)
			{
				foreach(DataGridItem item in grdBusLine.Items)
				{
					myCheck=new HtmlInputCheckBox();
					myCheck=(HtmlInputCheckBox)item.FindControl("IsSelected");
					myCheck.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem item in grdBusLine.Items)
				{
					myCheck=new HtmlInputCheckBox();
					myCheck=(HtmlInputCheckBox)item.FindControl("IsSelected");
					myCheck.Checked=false;
				}
			}
		}

		/// <summary>
		/// Deletes each checked row by its DataKeys id, one DeleteContent call at a time; a result
		/// other than 1 stops the loop and shows "删除失败", and nothing here undoes rows already
		/// deleted.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//删除选中的内容信息
			int intFlag=-1;
			Common.Busi_ContentSubject busicontent=new Common.Busi_ContentSubject();
			try 
			{
				foreach(DataGridItem item in grdBusLine.Items)
				{
					int intID=System.Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);
					int intContentId=intID;
					HtmlInputCheckBox myCheck=new HtmlInputCheckBox();
					myCheck=(HtmlInputCheckBox)item.FindControl("IsSelected");
					if(myCheck.Checked==true)
					{
						intFlag=busicontent.DeleteContent(intContentId);
						if(intFlag!=1)
							throw new Exception("删除失败");
					}
				}
				// Reached only when every checked row was deleted; as_id comes from the stored
				// search model, not the current query string.
				AlertMessage("","NoticeAcceptList.aspx?IsName=" +Request.QueryString["IsName"] +"&as_Id="+this.search.AS_ID,false);
			}
			catch (Exception ex)
			{
				AlertMessage(ex.Message);
			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// The pager has already moved CurrentPageIndex, so the rebind fetches the new page.
			PageDataGrid();
		}

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows have a DataItem and the EditButton and IsSelected controls; header
			// and footer rows are skipped.
			if(e.Item.ItemType == ListItemType.Item||e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRow dr = ((DataRowView)e.Item.DataItem).Row;
				string contentId=string.Empty;
				if(!dr.IsNull("contentID")) contentId=dr["contentID"].ToString();
				HtmlImage imgEdit = new HtmlImage();
				imgEdit = (HtmlImage) e.Item.FindControl("EditButton");
				imgEdit.Attributes["style"]="cursor:hand";
				// Passes IsValue ("0" or "1") as IsName, so the edit page gets the same query
				// format this page expects.
				imgEdit.Attributes["onclick"]="javascript:window.location='NoticeAcceptOperat.aspx?contentID=" + contentId + "&IsName="+this.IsValue + "&as_id="+this.search.AS_ID +"'";
				// Keeps rows bound after a page change checked while SelectAll stays on.
				if (SelectAll.Checked)
				{
					HtmlInputCheckBox myCheck=new HtmlInputCheckBox();
					myCheck=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					myCheck.Checked=true;
				}
			}

		}
		/// <summary>
		/// On the first read with nothing stored, an empty model is created and put in ViewState,
		/// so later changes to it persist with the page; the model type must be serializable for
		/// ViewState to hold it.
		/// </summary>
		private DataCommon.SearchModel.SearchNoticAndtbts search
		{
			get
			{
				if(this.ViewState["search"]==null)
				{
					DataCommon.SearchModel.SearchNoticAndtbts newModel=new DataCommon.SearchModel.SearchNoticAndtbts();
					this.ViewState["search"]=newModel;
					return newModel;
				}
				else
					return this.ViewState["search"] as DataCommon.SearchModel.SearchNoticAndtbts ;
			}
			set
			{
				this.ViewState["search"]=value;
			}
		}
		#endregion 
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			this.SortSEQUENCE.Click += new System.Web.UI.ImageClickEventHandler(this.SortSEQUENCE_Click);
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Saves each row's txtSequence value as that content's SEQUENCE. For example, "5" saves 5,
		/// blank text or a missing box saves 0, and non-numeric text like "a" skips the row.
		/// </summary>
		private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DAOWeb_Content dao=new DAOWeb_Content();
			foreach(DataGridItem item in this.grdBusLine.Items)
			{
				DTOWeb_Content content=new DTOWeb_Content();
				int contentId=System.Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);
				content.contentID=contentId;
				TextBox txt=(TextBox)item.FindControl("txtSequence");

				if(txt !=null && txt.Text!="" && !int.TryParse(txt.Text, out int number))
					continue;
				content.SEQUENCE= (txt !=null && txt.Text!="")?System.Convert.ToInt32(txt.Text):0;
				dao.UpdateContentSequence(content);
			}
			AlertMessage("","NoticeAcceptList.aspx?IsName=" +Request.QueryString["IsName"].ToString().Trim() +"&as_Id="+this.search.AS_ID,false);
		}





	}
}

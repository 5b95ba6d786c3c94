/*
 * Manages a paged list of information records chosen by the ti_id and tm_id query values, which
 * binding, the edit links and the add redirect all need. PageDataGrid fetches one page and the
 * total count, and it is called on the first load and after paging, deletion and reordering.
 * During binding, grdBusLine_ItemDataBound stores the opp value in ViewState and builds each row's
 * edit links; butAdd_Click reads that value later. Rows are picked through each item's IsSelected
 * checkbox, which SelectAll can tick or clear all at once.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace Admin.proclaim
{
	/// <summary>
	/// ProclaimTextList 的摘要说明。
	/// </summary>
	public class ProclaimTextList : ParentPage
	{


		#region 控件定义
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.ImageButton butAdd;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.Label Label1;
		#endregion

		#region 属性定义
		protected string SkinPath { get { return this.Skin; } set { this.Skin = value; } }
		#endregion

		DataAccess.DAOWeb_TB_InfoAttach daoinfoattach = new DataAccess.DAOWeb_TB_InfoAttach();
		public DataAccess.DAOWeb_TB_Info daoweb = new DataAccess.DAOWeb_TB_Info();

		#region 页面加载
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				this.TPager1.PageSize = 20;
				this.SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
				this.ImageButton2.ImageUrl = "../" + SkinPath + "/images/sort.gif";
				this.butAdd.ImageUrl = "../" + SkinPath + "/images/new.gif";
				// The onClick script returns the result of del(), so a false result stops the
				// delete postback.
				this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";
				// Session must hold orgDn here, otherwise ToString throws on null.
				daoweb.Dt_ID = this.Session["orgDn"].ToString();
				PageDataGrid();
			}
		}
		#endregion

		#region OnInit
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET WEB 窗体设计器所必需的。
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
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.butAdd.Click += new System.Web.UI.ImageClickEventHandler(this.butAdd_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 全选
		/// <summary>
		/// Sets the IsSelected checkbox of every row on the current page to match SelectAll; rows
		/// bound later are ticked by grdBusLine_ItemDataBound.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			System.Web.UI.HtmlControls.HtmlInputCheckBox Temp;
			if (this.SelectAll.Checked == true)
			{
				foreach (DataGridItem myitem in this.grdBusLine.Items)
				{
					Temp = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					Temp = (System.Web.UI.HtmlControls.HtmlInputCheckBox)myitem.FindControl("IsSelected");
					Temp.Checked = true;
				}
			}
			else
			{
				foreach (DataGridItem myitem in this.grdBusLine.Items)
				{
					Temp = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					Temp = (System.Web.UI.HtmlControls.HtmlInputCheckBox)myitem.FindControl("IsSelected");
					Temp.Checked = false;
				}
			}
		}
		#endregion

		#region SubjectDelete_Click
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int ret = 0;
			try
			{
				System.Web.UI.HtmlControls.HtmlInputCheckBox Temp;
				foreach (DataGridItem myitem in this.grdBusLine.Items)
				{
					Temp = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					// DataKeys is indexed by ItemIndex, which is the row's position on the current
					// page.
					int id = Convert.ToInt32(this.grdBusLine.DataKeys[myitem.ItemIndex]);
					Temp = (System.Web.UI.HtmlControls.HtmlInputCheckBox)myitem.FindControl("IsSelected");
					// ret keeps only the result of the last Delete call, so the success alert
					// depends on the last checked row returning 1. An exception stops the loop,
					// leaves later checked rows in place and shows the failure alert.
					if (Temp.Checked == true)
						ret = daoweb.Delete(id);
				}
				if (ret == 1)
					Response.Write("<script language=javascript>alert('删除成功！');</script>");
			}
			catch (Exception)
			{
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}
			// Rebinding runs whether the deletion succeeded or not, so the grid shows the current
			// data.
			PageDataGrid();

		}
		#endregion

		#region 数据绑定
		public void PageDataGrid()
		{
			// int.Parse throws when ti_id or tm_id is missing or not a number.
			int ti_id = int.Parse(Request.QueryString["ti_id"].ToString());
			int tm_id = int.Parse(Request.QueryString["tm_id"].ToString());
			// TPager counts pages from 0 while the query takes a 1-based page number, so page
			// index 2 asks for page 3.
			DataSet ds = daoweb.SelectViewBySortID(TPager1.PageSize, TPager1.CurrentPageIndex + 1, ti_id, tm_id);
			int ResultCount = daoweb.GetAllCount(ti_id, tm_id);
			if (ds == null || ds.Tables[0].Rows.Count == 0)
			{
				this.Msg.Visible = true;
			}
			else
			{
				this.Msg.Visible = false;
			}

			this.grdBusLine.DataSource = ds;
			this.grdBusLine.DataBind();
			//获取DataGrid的总数量，传给Tpager
			if (ResultCount > 0)
			{
				TPager1.RecordCount = ResultCount;
			}
			else
			{
				TPager1.RecordCount = 0;
			}
		}
		#endregion

		#region 分页
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}
		#endregion

		#region 绑定数据 给图片加载上链接
		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		   // opp falls back to "gong" when it is absent or empty, and the heading text depends on
		   // whether opp was supplied. This runs for every bound item, before the item type check.
		   if (Request.QueryString["opp"] == null || Request.QueryString["opp"].ToString() == "")
			{
				ViewState["opp"] = "gong";
				this.Label1.Text = "公告信息";
			}
			else
			{
				ViewState["opp"] = Request.QueryString["opp"].ToString();
				this.Label1.Text = "公众服务事项";
			}
			if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{
				System.Data.DataRow datarow = ((System.Data.DataRowView) e.Item.DataItem).Row;
				int sort_id = 0;
				// A null in_id gives 0 in both edit links.
				if (!datarow.IsNull("in_id"))
					sort_id = Convert.ToInt32(datarow["in_id"]);
				System.Web.UI.HtmlControls.HtmlImage img = new System.Web.UI.HtmlControls.HtmlImage();
				img = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				img.Src = "../" + SkinPath + "/images/icon3.gif";
				img.Attributes["style"] = "cursor:hand";
				// opp is URL-encoded and its apostrophes become %27, because the URL sits inside a
				// single-quoted JavaScript string.
				img.Attributes["onclick"] = "javascript:window.location='../govmsg/EditInfo.aspx?str=" + sort_id.ToString() + "&opp=" + Server.UrlEncode(ViewState["opp"].ToString()).Replace("'", "%27") + "&ti_id=" + Request.QueryString["ti_id"].ToString() + "&tm_id=" + Request.QueryString["tm_id"].ToString() + "'";
				// Keeps rows ticked after paging or rebinding while SelectAll stays checked.
				if (SelectAll.Checked == true)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox Temp = new System.Web.UI.HtmlControls.HtmlInputCheckBox();   
					Temp = (System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					Temp.Checked = true;
				}

				HyperLink link = e.Item.FindControl("HyperLink1") as HyperLink;
				link.Attributes["style"] = "cursor:hand";
				// The hyperlink uses opp as stored, without the encoding applied to the image's
				// onclick.
				link.NavigateUrl="../govmsg/EditInfo.aspx?str="+sort_id.ToString()+"&opp="+ViewState["opp"].ToString()+"&ti_id=" + Request.QueryString["ti_id"].ToString() + "&tm_id=" + Request.QueryString["tm_id"].ToString()+"";
			}
		}
		#endregion

		#region 排序
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for(int i=0;i<this.grdBusLine.Items.Count;i++)
			{
				string str1=this.grdBusLine.DataKeys[i].ToString();
				// Cells[6] ties this to the position of the sequence column. Each row's DataKeys
				// value and its txtSequence text go to UpdateOrder as strings.
				TextBox text1=this.grdBusLine.Items[i].Cells[6].FindControl("txtSequence") as TextBox;
				daoweb.UpdateOrder(str1,text1.Text);
			}
			PageDataGrid();
		}
		#endregion

		#region 添加
		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int ti_id = int.Parse(Request.QueryString["ti_id"].ToString());
			int tm_id = int.Parse(Request.QueryString["tm_id"].ToString());
			// opp comes from ViewState written during an earlier binding, so the redirect carries
			// the same opp as the edit links.
			Response.Redirect("../govmsg/addinfo.aspx?opp="+ViewState["opp"].ToString()+"&ti_id=" + ti_id + "&tm_id=" + tm_id + "");
		}
		#endregion

		}
}

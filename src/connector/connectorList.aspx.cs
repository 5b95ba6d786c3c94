/*
 * Lists connector records page by page. The list is filtered by a SearchConnector criteria object,
 * or ordered by sort id when no criteria exist. Criteria arrive through Session["SearchConnector"]
 * and are moved into ViewState on first use. Paging, sequence updates and deletions then reuse
 * them, and each of those handlers calls PageDataGrid to rebind. Grid rows carry an editable
 * sequence box, a selection checkbox and an edit icon linking to connectorInfo.aspx with the row's
 * tc_id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using DataAccess;
using DataCommon;
using DataCommon.SearchModel;
namespace Admin.connector
{
	/// <summary>
	/// connectorList 的摘要说明。
	/// </summary>
	public class connectorList : ParentPage
	{
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton butAdd;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private DataAccess.DAOWeb_TB_CONNECTOR daotbconnector = new DataAccess.DAOWeb_TB_CONNECTOR();
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin=value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// These run on the first request only; later binds come from the event handlers.
				this.TPager1.PageSize=20;
				this.SubjectDelete.ImageUrl="../"+SkinPath+@"/images/delete.gif";
				this.ImageButton2.ImageUrl="../"+SkinPath+@"/images/sort.gif";
				this.butAdd.ImageUrl="../"+SkinPath+@"/images/new.gif";
				this.SubjectDelete.Attributes.Add("onClick","javascript:return del();");
				PageDataGrid();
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

		/// <summary>
		/// 页面数据绑定
		/// </summary>
		public void PageDataGrid()
		{
			DataSet ds=null;
			int counts=0;
			// A search saved in the session by connectorSearch is moved into ViewState and
			// removed from the session, so later pages reuse it from ViewState.
			if(Session["SearchConnector"]!=null || this.ViewState["search"]!=null)
			{
				if(Session["SearchConnector"]!=null)
					this.search=Session["SearchConnector"] as SearchConnector;
				// The criteria object carries the paging values into SelectView: PageSize 20 with
				// CurrentPageIndex 1 requests page 2. The DAO's total is then read back from
				// RecordCount.
				this.search.PageSize = this.TPager1.PageSize; 
				this.search.CurrentPage = this.TPager1.CurrentPageIndex +1;
				ds = daotbconnector.SelectView(this.search);
				counts=this.search.RecordCount;
				Session.Remove("SearchConnector");
			}
			else
			{
				// The condition above reads ViewState directly rather than the search property.
				// The getter would create an empty criteria object, making the filtered branch run
				// every time. This branch returns the total through counts.
				ds=daotbconnector.SelectViewBySortID(this.TPager1.PageSize,this.TPager1.CurrentPageIndex +1,out counts);
			}
			
			// Null is tested first, so an absent DataSet shows the empty message without reading
			// Tables.
			if ((ds == null)||(ds.Tables[0].Rows.Count==0))
				this.Msg.Visible = true;
			else
				this.Msg.Visible = false;

            grdBusLine.DataSource = ds;
			grdBusLine.DataBind();
			if(counts>0)
				TPager1.RecordCount = counts;
			else
				TPager1.RecordCount =0;
		}
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		/// <summary>
		/// 更新排序代码
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// DataKeys and Items share indexes, so row i's key pairs with the sequence box in its
			// fifth cell. The box text is passed as typed.
			for(int i=0;i<grdBusLine.Items.Count;i++)
			{
				string mailCode=grdBusLine.DataKeys[i].ToString();
				TextBox txtSequecen=grdBusLine.Items[i].Cells[4].FindControl("txtSequence") as System.Web.UI.WebControls.TextBox; 
				daotbconnector.UpdateSequence(mailCode, txtSequecen.Text) ;
			}

			// Rebinds so the list reflects the new sequence values.
			this.PageDataGrid();
		}

		/// <summary>
		/// 编辑来信信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("LitleInfo.aspx");
		}

		/// <summary>
		/// 全选来信信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach(DataGridItem dgi in grdBusLine.Items)
				{
					HtmlInputCheckBox isCheckBox=new HtmlInputCheckBox();
					isCheckBox=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					isCheckBox.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem dgi in grdBusLine.Items)
				{
					HtmlInputCheckBox isCheckBox=new HtmlInputCheckBox();
					isCheckBox=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					isCheckBox.Checked=false;
				}
			}
		}

		/// <summary>
		/// 删除来信信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Only the result of the last Delete call is kept, so the success alert reflects the
			// last checked row. With nothing checked there is no alert.
			int i=0;
			try
			{
								
				foreach(DataGridItem dgi in grdBusLine.Items)
				{
					HtmlInputCheckBox isCheckBox=new HtmlInputCheckBox();
					int Key=System.Convert.ToInt32(grdBusLine.DataKeys[dgi.ItemIndex]);
					isCheckBox=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					if (isCheckBox.Checked)
						i=daotbconnector.Delete(Key);
				}

				this.PageDataGrid();

				if(i==1)
				{
					
					Response.Write("<script language=javascript>alert('删除成功！');</script>");
				}
			}
			catch(Exception) 
			{
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}
			
		}

		/// <summary>
		/// 绑定数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRow dr=(e.Item.DataItem as DataRowView).Row;
				int tcid=0;
				// A null tc_id gives id=0 in the edit link.
				if(!dr.IsNull("tc_id"))
					tcid=System.Convert.ToInt32(dr["tc_id"]);
				System.Web.UI.HtmlControls.HtmlImage imgEdit=new HtmlImage();
				imgEdit=(System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				imgEdit.Src="../"+SkinPath+"/images/icon3.gif";
				imgEdit.Attributes["style"]="cursor:hand";
				imgEdit.Attributes["onclick"]="javascript:window.location='connectorInfo.aspx?id="+tcid.ToString()+"'";
				// Rechecks rows during a rebind while select-all is on.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox isCheckBox=new HtmlInputCheckBox();
					isCheckBox=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					isCheckBox.Checked=true;
				}
			}
		}

		/// <summary>
		/// 添加新邮件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Opens the detail page without an id, for entering a new record.
			Response.Redirect("connectorInfo.aspx");
		}

		/// <summary>
		/// 存储查询条件
		/// </summary>
		private SearchConnector search
		{
			get
			{
				// Created lazily and stored in ViewState, so merely reading the property adds the
				// search entry to ViewState.
				if(this.ViewState["search"]==null)
				{
					SearchConnector search=new SearchConnector();
					this.ViewState["search"]=search;
					return search;
				}
				else
				{
					return this.ViewState["search"] as SearchConnector;
				}
			}
			set{this.ViewState["search"]=value;}
		}
	}
}

/*
 * Lists info records for the ti_id and tm_id in the query string, as passed by layoutlist's row
 * links. The grid is paged and offers select-all, bulk delete, saving of sort numbers and an add
 * button. PageDataGrid does every bind, including after delete, sort-save and pager changes.
 * Deleting a record also deletes its attachments through DAOWeb_TB_InfoAttach. The edit and add
 * actions go to pages under ../govmsg, passing opp=gui and the same ti_id and tm_id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using Beyondbit.CService;
using Beyondbit.CService.WebControls;
using System.Web.UI;

namespace Admin.layout
{
	/// <summary>
	/// layouttextList 的摘要说明。
	/// </summary>
	public class layouttextList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.ImageButton butAdd;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;		
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;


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
		/// <summary>
		/// Dt_ID on this instance is set only in the first-load branch. Binds on later postbacks
		/// run on a new page object whose Dt_ID still has its initial value.
		/// </summary>
		public DataAccess.DAOWeb_TB_Info daoweb=new DAOWeb_TB_Info();
		private DataAccess.DAOWeb_TB_InfoAttach daoinfoattach = new DataAccess.DAOWeb_TB_InfoAttach();

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
                TPager1.PageSize = 20;
                
				this.SubjectDelete.ImageUrl="../" + SkinPath + "/images/delete.gif";	
				this.ImageButton2.ImageUrl="../" + SkinPath + "/images/sort.gif";
				this.butAdd.ImageUrl="../" + SkinPath + "/images/new.gif";
				
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
				// Session["orgDn"] must be set here, since calling ToString on a missing value
				// throws a NullReferenceException.
				daoweb.Dt_ID=Session["orgDn"].ToString();
				PageDataGrid();								  

			}

		}

		/// <summary>
		/// Sets each IsSelected checkbox on the current page to match SelectAll.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			HtmlInputCheckBox checkBox;
			if( SelectAll.Checked == true)
			{
				foreach (DataGridItem item in grdBusLine.Items)
				{
					checkBox = new HtmlInputCheckBox();
					checkBox = item.FindControl("IsSelected") as HtmlInputCheckBox;
					checkBox.Checked = true;
				}
			}
			else
			{
				foreach (DataGridItem item in grdBusLine.Items)
				{
					checkBox = new HtmlInputCheckBox();
					checkBox = item.FindControl("IsSelected") as HtmlInputCheckBox;
					checkBox.Checked = false;
				}
			}
		}

		/// <summary>
		/// For each checked row, deletes the record by its integer DataKey and, when Exists reports
		/// attachments for that key, deletes them too. num holds only the last Delete result, and
		/// the success alert is written when it equals 1. An exception stops the loop and writes
		/// the failure alert. The grid is rebound either way.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int num=0;
			try
			{
				foreach (DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox checkBox = new HtmlInputCheckBox();
					int key = Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);
					checkBox = item.FindControl("IsSelected") as HtmlInputCheckBox;
					if ( checkBox.Checked )
					{
						num = daoweb.Delete(key);
						if (daoinfoattach.Exists(key)!=0)
							daoinfoattach.DeleteIN_ID(key);
					}
				}
				if (num==1)
					Response.Write("<script language=javascript>alert('删除成功！');</script>");

			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}
			PageDataGrid();
		}
		
		public void PageDataGrid()
		{
            // Both ids must be present and integer on every bind, postbacks included, because
            // int.Parse throws otherwise.
            int ti_id =int.Parse ( Request.QueryString["ti_id"].ToString ());
            int tm_id = int.Parse(Request.QueryString["tm_id"].ToString());
			// The pager's zero-based index becomes the DAO's one-based page, so index 0 with
			// PageSize 20 requests page 1.
			DataSet ds=daoweb.SelectViewBySortID (TPager1.PageSize , TPager1.CurrentPageIndex + 1,ti_id , tm_id);
			int count =daoweb.GetAllCount(ti_id, tm_id);
			if(ds==null || ds.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
            grdBusLine.DataSource = ds;
            grdBusLine.DataBind();
			// A count of zero or less gives the pager a total of 0.
			if (count >0)
				TPager1.RecordCount=count;
			else
				TPager1.RecordCount=0;
		}


		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();	
		}

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item | e.Item.ItemType == ListItemType.AlternatingItem)
			{
				System.Data.DataRow row = ((DataRowView)e.Item.DataItem).Row;
				// A null in_id falls back to 0 in both links.
				int in_id=0;
				if (row.IsNull( "in_id")==false )
				{
					in_id = Convert.ToInt32(row["in_id"]);
				}

                HtmlImage lb = new HtmlImage();
                lb = e.Item.FindControl("EditButton") as HtmlImage;
                lb.Src = "../" + this.SkinPath + "/images/icon3.gif";
                lb.Attributes["style"] = "cursor:hand";
                // The edit image and HyperLink1 lead to the same EditInfo.aspx address, carrying
                // in_id as str plus the list's ti_id and tm_id.
                lb.Attributes["onclick"] = "javascript:window.location='../govmsg/EditInfo.aspx?str=" + in_id.ToString() + "&opp=gui&ti_id=" + Request.QueryString["ti_id"].ToString() + "&tm_id=" + Request.QueryString["tm_id"].ToString() + "'";

				// Rebinding recreates the checkboxes, so they are checked again while SelectAll is
				// checked.
				if (SelectAll.Checked == true)
				{
					HtmlInputCheckBox chkTest = new HtmlInputCheckBox();
					chkTest=e.Item.FindControl("IsSelected") as HtmlInputCheckBox;
					chkTest.Checked =true;
				}

                HyperLink hk = e.Item.FindControl ("HyperLink1") as HyperLink ;
                hk.Attributes["style"] = "cursor:hand";
                hk.NavigateUrl = "../govmsg/EditInfo.aspx?str=" + in_id.ToString() + "&opp=gui&ti_id=" + Request.QueryString["ti_id"].ToString() + "&tm_id=" + Request.QueryString["tm_id"].ToString() + "";
            }
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for ( int i=0; i<grdBusLine.Items.Count; i++)
			{
				string str_ID = grdBusLine.DataKeys[i].ToString();
				// Here the sequence box sits in Cells[6], and UpdateOrder takes no sort ID.
				TextBox txtSequence = grdBusLine.Items[i].Cells[6].FindControl("txtSequence") as TextBox;
				daoweb.UpdateOrder(str_ID, txtSequence.Text);
			}
			PageDataGrid();

		}

		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The ids are parsed before the redirect, so a non-integer value throws instead of
			// being passed on.
			int ti_id = int.Parse(Request.QueryString["ti_id"].ToString());
            int tm_id = int.Parse(Request.QueryString["tm_id"].ToString());
			Response.Redirect("../govmsg/addinfo.aspx?opp=gui&ti_id=" + ti_id + "&tm_id=" + tm_id + "");
		}
	}
}

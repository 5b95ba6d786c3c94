/*
 * Lists appraisal departments in grdBusLine, twenty per page, paged through TPager1. Each row has
 * a checkbox for bulk delete and an editable sequence box, and rows link to DeptInfo.aspx for
 * editing; a separate button links there for adding. PageDataGrid is the single reload path: it
 * queries the DAO for the pager's current page, binds the grid and updates the record count. It
 * runs after load, paging, deletion and reordering. Each bind fires grdBusLine_ItemDataBound per
 * row, which builds the edit link and re-applies the select-all state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using DataAccess;
using DataCommon;
namespace Admin.appraise
{
	/// <summary>
	/// DeptList 的摘要说明。
	/// </summary>
	public class DeptList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.ImageButton butAdd;
		protected string SkinPath
		{
			get { return this.Skin;} 
			set { this.Skin=value;}
		}
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		DAOWeb_TB_APPRAISEDEPT daoappraisedept = new DAOWeb_TB_APPRAISEDEPT();


		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				TPager1.PageSize =20 ;
				// Image URLs are built from the skin path; for example, a SkinPath of "blue" gives
				// "../blue/images/delete.gif".
				this.SubjectDelete.ImageUrl =  "../" +SkinPath+"/images/delete.gif";
				this.ImageButton2.ImageUrl =  "../" +SkinPath+"/images/sort.gif";
			
				this.butAdd.ImageUrl =  "../" +SkinPath+"/images/new.gif";
				// The delete button runs the client function del first, and the click is cancelled
				// if del returns false.
				this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";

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


		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sets every current row's IsSelected checkbox to match the select-all state; rows
			// bound later are checked in grdBusLine_ItemDataBound.
			if(SelectAll.Checked==true)
			{
				foreach (DataGridItem objItem in grdBusLine.Items)
				{
					HtmlInputCheckBox objCheckBox = new HtmlInputCheckBox();
					objCheckBox=(HtmlInputCheckBox)objItem.FindControl("IsSelected");
					objCheckBox.Checked=true;
				}
			}
			else
			{
				foreach (DataGridItem objItem in grdBusLine.Items)
				{
					HtmlInputCheckBox objCheckBox = new HtmlInputCheckBox();
					objCheckBox=(HtmlInputCheckBox)objItem.FindControl("IsSelected");
					objCheckBox.Checked=false;
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// result keeps the value of the last Delete call. The success alert shows only when
			// that value is 1, and when no row is checked, no alert appears.
			int result=0;
			try
			{
				foreach (DataGridItem objItem in grdBusLine.Items)
				{
					HtmlInputCheckBox objCheckBox = new HtmlInputCheckBox();
					int SubjectID=Convert.ToInt32(grdBusLine.DataKeys[objItem.ItemIndex]);

						objCheckBox=(HtmlInputCheckBox)objItem.FindControl("IsSelected");
						if (objCheckBox.Checked)
						{
							result = daoappraisedept.Delete(SubjectID);

						}
				}
				//显示操作结果
				if (result == 1)
					Response.Write("<script language=javascript>alert('删除成功！');</script>");
			}
			catch(Exception)
			{
				// An exception stops any further deletes, while rows already deleted stay gone;
				// the grid is reloaded afterwards either way.
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}
			PageDataGrid();
		}
	

		public void PageDataGrid()
		{
			int count=0;
			// The pager index is passed plus one, so index 0 asks for page 1; count comes back
			// through the out parameter and becomes the pager's record count.
			DataSet objDs = daoappraisedept.SelectViewBySortID(TPager1.PageSize,TPager1.CurrentPageIndex+1,out count);
			if (objDs.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			grdBusLine.DataSource = objDs;
			grdBusLine.DataBind();
			if (count > 0)
				TPager1.RecordCount =count;
			else
				TPager1.RecordCount =0;			
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid(); 
		}


		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and other item types are skipped, since only data rows carry a
			// DataRowView.
			if (e.Item.ItemType == ListItemType.Item | e.Item.ItemType == ListItemType.AlternatingItem )
			{
				DataRow row = ((DataRowView)e.Item.DataItem).Row;
				int SubjectID = 0;
				// A null ad_id leaves SubjectID at 0, and the link then points to ad_id=0; for
				// example, ad_id 7 gives DeptInfo.aspx?opp=edit&ad_id=7.
				if (!row.IsNull("ad_id"))
					SubjectID =  Convert.ToInt32(row["ad_id"]);
				
				HtmlImage EditButton = new HtmlImage();
				EditButton = (HtmlImage )e.Item.FindControl("EditButton");
				EditButton.Src = "../" +SkinPath+ "/images/icon3.gif";
				EditButton.Attributes["style"] = "cursor:hand";
				EditButton.Attributes["onclick"] = "javascript:window.location='DeptInfo.aspx?opp=edit&ad_id="+SubjectID.ToString() +"'";
				if(SelectAll.Checked==true)
				{
					HtmlInputCheckBox CBID = new HtmlInputCheckBox();
					CBID=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					CBID.Checked=true;
				}
				
			}
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Each row's key and the text of its txtSequence box, found in the third cell, are
			// passed to UpdateOrder as strings; the grid then reloads to show the new order.
			for (int i=0;i<grdBusLine.Items.Count;i++)
			{
				string IsTestQuestionD=grdBusLine.DataKeys[i].ToString();
				TextBox txtSequence = grdBusLine.Items[i].Cells[2].FindControl("txtSequence") as TextBox;
				daoappraisedept.UpdateOrder(IsTestQuestionD,txtSequence.Text);
			}
			PageDataGrid(); 
		}

		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("DeptInfo.aspx?opp=add");
		}
	}
}

/*
 * Lists products for audit in a paged grid with one tab per audit state, and lets an administrator
 * approve, reject, resequence or delete the checked rows. The hidden field audit_status carries
 * the selected state ("0", "1" or "2") across postbacks. Each action handler except delete ends by
 * calling PageDataGrid with that state, so the grid reloads for the same tab. PageDataGrid fetches
 * one page through GetSubjectBySTID, and grdBusLine_ItemDataBound wires each row's edit image and
 * checkbox. Row actions read product IDs from the grid's DataKeys by item index.
 */
using System;
using System.Data;
using DataAccess;
using Common;


namespace Admin.admin.CompanyInfoManager
{
	public class productList : ParentPage
	{
		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden audit_status;
		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		protected System.Web.UI.WebControls.ImageButton ibtnCheck;
		protected System.Web.UI.WebControls.ImageButton ibtnChencNo;

		/// <summary>
		/// Each method that talks to the database replaces this with a new instance, so nothing is
		/// kept from one call to the next.
		/// </summary>
		private DataAccess.DAOWeb_CompanyInfo companyDAO = null;

		protected string SkinPath
		{
			get{return Skin;}
			set{Skin = value;}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			this.PageDataGrid(this.audit_status.Value);
		}
 
		/// <summary>
		/// TPager1.CurrentPageIndex is zero-based, but the data layer gets a one-based page number,
		/// so index 0 asks for page 1. The total count that comes back goes to the pager so it can
		/// work out its page links.
		/// </summary>
		public void  PageDataGrid(string isAudit)
		{
			
			this.companyDAO = new DAOWeb_CompanyInfo();

			DataSet ds = null;
			int count = 0;

			ds = this.GetSubjectBySTID(isAudit, this.TPager1.PageSize, this.TPager1.CurrentPageIndex + 1, out count);

			this.grdBusLine.DataSource = ds;
			this.grdBusLine.DataBind();
			this.TPager1.RecordCount = count;
		}

		public DataSet GetSubjectBySTID(string isAudit, int pageSize, int pageIndex, out int count)
		{
			DataSet ds;

			this.companyDAO = new DAOWeb_CompanyInfo();

			ds = this.companyDAO.GetAllProduct(isAudit, pageSize, pageIndex, out count);
			// Msg is shown when nothing came back or the first table has no rows, as on a tab with
			// no products. The dataset is returned and bound either way.
			if (ds == null || ds.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;

			return ds;
		}


		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and separator rows carry no DataRowView, so only data rows are
			// handled.
			if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;

				int info_id = 0;

				// A null id leaves info_id at 0, so the edit link then carries productID=0.
				if (!dr.IsNull("id")) info_id = System.Convert.ToInt32(dr["id"]);

				System.Web.UI.HtmlControls.HtmlImage html = new  System.Web.UI.HtmlControls.HtmlImage();
				
				//改变样式
				html = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				html.Attributes["style"] = "cursor:hand";

				//向链接引用传入产品信息ID,类型
				html.Attributes["onclick"] = "javascript:window.location='../../CompanyInfoManager/productInfo.aspx?productID=" + info_id.ToString() + "&type=audit'";


				//验证“全选”是否为选择状态
				if (this.SelectAll.Checked)
				{
					// Rebinding creates the row checkboxes unchecked. When the select-all box is
					// on, each newly bound row is checked again here.
					System.Web.UI.HtmlControls.HtmlInputCheckBox html2 = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
				
					html2 = (System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					html2.Checked = true;
				}
			}
		}


		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// Setup runs only on the first request. On postbacks the handlers rebind the grid,
				// using the audit_status value posted back with the form.
				TPager1.PageSize = 10;
				SetTabStrip();
				this.audit_status.Value = "0";
				this.PageDataGrid(this.audit_status.Value);
				SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
				// The onclick returns the client function's result, so a false result cancels the
				// postback and the delete never runs.
				SubjectDelete.Attributes["onClick"] = "javascript:return del();";
			}
		}

		public void SetTabStrip()
		{
			Microsoft.Web.UI.WebControls.Tab TabNewAdd = new Microsoft.Web.UI.WebControls.Tab();
			Microsoft.Web.UI.WebControls.Tab TabFile  = new Microsoft.Web.UI.WebControls.Tab();
			Microsoft.Web.UI.WebControls.Tab TabAdd  = new Microsoft.Web.UI.WebControls.Tab();

			// Clearing first stops repeated calls from adding the tabs twice. The add order fixes
			// indexes 0, 1 and 2, which TabStrip1_SelectedIndexChange maps to audit_status "0",
			// "1" and "2".
			this.TabStrip1.Items.Clear();

			TabNewAdd.Text = "待审核";
			TabNewAdd.TabIndex = 0;
			TabNewAdd.ToolTip = "待审核";
			TabNewAdd.ID = "TabItemF";
			this.TabStrip1.Items.Add(TabNewAdd);

			TabFile.Text = "审核通过";
			TabFile.TabIndex = 1;
			TabFile.ToolTip = "审核通过";
			TabFile.ID = "TabItemT";
			this.TabStrip1.Items.Add(TabFile);

			TabAdd.Text = "审核不通过";
			TabAdd.TabIndex = 2;
			TabAdd.ToolTip = "审核不通过";
			TabAdd.ID = "TabItemN";
			this.TabStrip1.Items.Add(TabAdd);

			this.TabStrip1.TabIndex = 0;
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
			this.ibtnCheck.Click += new System.Web.UI.ImageClickEventHandler(this.ibtnCheck_Click);
			this.ibtnChencNo.Click += new System.Web.UI.ImageClickEventHandler(this.ibtnChencNo_Click);
			this.SortSEQUENCE.Click += new System.Web.UI.ImageClickEventHandler(this.SortSEQUENCE_Click);
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.TabStrip1.SelectedIndexChange += new System.EventHandler(this.TabStrip1_SelectedIndexChange);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataCommon.DTOWeb_ProductInfo dto = new DataCommon.DTOWeb_ProductInfo();
			companyDAO = new DAOWeb_CompanyInfo();

			int iID;

			foreach (System.Web.UI.WebControls.DataGridItem dgi in this.grdBusLine.Items)
			{
				iID = System.Convert.ToInt32(this.grdBusLine.DataKeys[dgi.ItemIndex]);
				dto.ID = iID;

				System.Web.UI.WebControls.TextBox tb = (System.Web.UI.WebControls.TextBox)dgi.FindControl("txtSequence");
				// Non-numeric text such as "abc" skips the row and leaves its sequence as it was.
				// An empty box stores 0, and "5" stores 5. The same dto is reused for every row,
				// with ID and Seq overwritten each time.
				if (tb != null && tb.Text != "" && !int.TryParse(tb.Text, out int number))
					continue;
				dto.Seq = (tb != null && tb.Text != "") ? System.Convert.ToInt32(tb.Text) : 0;

				companyDAO.UpdateProductInfoSequence(dto);
			}
			PageDataGrid(this.audit_status.Value);
		}

		private void TabStrip1_SelectedIndexChange(object sender, System.EventArgs e)
		{
			//待审核
			if (this.TabStrip1.SelectedIndex == 0)
			{
				// The page index goes back to 0 so that a page number from the previous tab cannot
				// point past the end of the new list.
				this.TPager1.CurrentPageIndex = 0;
				this.audit_status.Value = "0";
			
				PageDataGrid(this.audit_status.Value);
			}
			//审核通过
			else if (this.TabStrip1.SelectedIndex == 1)
			{
				this.TPager1.CurrentPageIndex = 0;
				this.audit_status.Value = "1";
				PageDataGrid(this.audit_status.Value);
			}
			//审核不通过
			else if (this.TabStrip1.SelectedIndex == 2)
			{
				this.TPager1.CurrentPageIndex = 0;
				this.audit_status.Value = "2";
				
				PageDataGrid(this.audit_status.Value);
			}
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			System.Web.UI.HtmlControls.HtmlInputCheckBox  html;

			// Sets every row checkbox to match the select-all box. grdBusLine_ItemDataBound
			// repeats the checked case whenever the grid is rebound.
			if (this.SelectAll.Checked)
			{
				foreach(System.Web.UI.WebControls.DataGridItem dgi in this.grdBusLine.Items)
				{
					html = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					html = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgi.FindControl("IsSelected");
					html.Checked = true;
				}
			}
			else
			{
				foreach(System.Web.UI.WebControls.DataGridItem dgi in this.grdBusLine.Items)
				{
					html = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					html = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgi.FindControl("IsSelected");
					html.Checked = false;
				}
			}
		}

		private void ibtnCheck_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataCommon.DTOWeb_ProductInfo dto = new DataCommon.DTOWeb_ProductInfo();
			companyDAO = new DAOWeb_CompanyInfo();
			System.Web.UI.HtmlControls.HtmlInputCheckBox  html;
			int iID;

			foreach(System.Web.UI.WebControls.DataGridItem dgi in this.grdBusLine.Items)
			{
				html = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
				iID = System.Convert.ToInt32(this.grdBusLine.DataKeys[dgi.ItemIndex]);
				html = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgi.FindControl("IsSelected");
				dto.ID = iID;
				// Only checked rows are sent, with isCheck "1". Unchecked rows get the dto filled
				// but no update call.
				dto.isCheck = "1";
				if (html.Checked)
				{
					companyDAO.UpdateProductInfoCheck(dto);
				}
			}
			PageDataGrid(this.audit_status.Value);
		}

		private void ibtnChencNo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
			DataCommon.DTOWeb_ProductInfo dto = new DataCommon.DTOWeb_ProductInfo();
			companyDAO = new DAOWeb_CompanyInfo();
			System.Web.UI.HtmlControls.HtmlInputCheckBox  html;
			int iID;

			foreach(System.Web.UI.WebControls.DataGridItem dgi in this.grdBusLine.Items)
			{
				html = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
				iID = System.Convert.ToInt32(this.grdBusLine.DataKeys[dgi.ItemIndex]);
				html = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgi.FindControl("IsSelected");
				dto.ID = iID;
				// Same loop as ibtnCheck_Click, but checked rows are written with isCheck "0".
				dto.isCheck = "0";
				if (html.Checked)
				{
					companyDAO.UpdateProductInfoCheck(dto);
				}
			}
			PageDataGrid(this.audit_status.Value);
		}

		//将选中的项从数据库中删除
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Holds the result of the most recent delete call. If no row is checked it stays 0 and
			// the failure message is shown. A result of 1 counts as success.
			int isTrue = 0;
			try
			{
				this.companyDAO = new DAOWeb_CompanyInfo();

				System.Web.UI.HtmlControls.HtmlInputCheckBox  html;
				int ID;

				foreach(System.Web.UI.WebControls.DataGridItem dgi in this.grdBusLine.Items)
				{
					html = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					ID = System.Convert.ToInt32(this.grdBusLine.DataKeys[dgi.ItemIndex]);
					html = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgi.FindControl("IsSelected");

					if (html.Checked) isTrue = this.companyDAO.DeleteProductInfoByID(ID.ToString());
				
				}

				if (isTrue == 1) this.AlertMessage("删除成功！", "product_list.aspx", false);
				else this.AlertMessage("删除失败！");
			}
			catch(Exception)
			{
				// Any exception in the loop ends in the same failure message, and the grid is not
				// rebound.
				this.AlertMessage("删除失败！");
			}
		}
	}
}

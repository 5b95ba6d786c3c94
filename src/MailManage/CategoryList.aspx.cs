/*
 * Lists the child categories of one parent category in a paged grid and supports select-all, bulk
 * sequence updates and bulk deletes. On the first request the parent id and name come from the
 * query string, with defaults of 1 and a fixed title. They are kept in hidden fields, so every
 * later rebind, page change and edit link uses the same parent. DataGridBind fetches one page for
 * display and the full child list for the pager's record count. Deletion goes row by row through
 * CouldCategoryBeRemoved, which refuses categories that still have child categories or mailboxes.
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
using Beyondbit.CService.WebControls;

namespace Admin.MailManage
{
	public class CategoryList : AbstractPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ParentId;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ParentName;
		private DAOWeb_PubTypeDict pubTypeDictDao=new DAOWeb_PubTypeDict();
		private DAOWeb_Mailbox mailboxDao=new DAOWeb_Mailbox();
		protected Beyondbit.CService.WebControls.TPager TPager1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
				InitialCustomer();
		}

		#region InitialCustomer -- Page初始化
		private void InitialCustomer()
		{
			string parentId = Request.QueryString["parentId"];
			string parentName = Request.QueryString["parentName"];

			// An absent or empty parentId falls back to 1, the same default parent that
			// EditCategory stores when none is selected.
			if (parentId != null && parentId.ToString() != "")
				ParentId.Value = parentId;
			else
				ParentId.Value = "1";

			if (parentName != null && parentName != string.Empty)
				ParentName.Value = parentName;
			else
				ParentName.Value = "信箱管理";

			// Icon paths are built from SkinPath; for example, a SkinPath of skin1 gives
			// ../skin1/images/sort.gif.
			SubjectSequence.ImageUrl="../"+SkinPath+"/images/sort.gif";
			SubjectDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";
			// The delete button's client onClick returns the result of del(), so when that script
			// returns false the click does not post back.
			SubjectDelete.Attributes["onClick"]="javascript:return del();";

			DataGridBind();
		}

		/// <summary>
		/// Makes two queries. The paged call passes CurrentPageIndex+1, so pager index 0 asks for
		/// page 1 of PageSize rows, and the unpaged call returns all children only so they can be
		/// counted.
		/// </summary>
		private void DataGridBind()
		{
			DataSet dataSet=pubTypeDictDao.SelectByParentId(Convert.ToInt32(ParentId.Value),TPager1.PageSize,TPager1.CurrentPageIndex+1);
			DataSet dataCounter=pubTypeDictDao.SelectByParentId(Convert.ToInt32(ParentId.Value));

			// Msg is shown when the paged query returns null or a first table with no rows, and
			// hidden otherwise.
			if(dataSet==null || dataSet.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;

			DataGrid1.DataSource=dataSet;
			DataGrid1.DataBind();

			// RecordCount is the size of the full child list; for example, 23 children give 23
			// even though the grid shows at most PageSize of them.
			if(dataCounter != null && dataCounter.Tables[0].Rows.Count >0)
				TPager1.RecordCount =  dataCounter.Tables[0].Rows.Count;
			else
				TPager1.RecordCount =  0;
		}
		#endregion

		/// <summary>
		/// Returns false and writes an alert when the category still has child categories or
		/// mailboxes. An exception from either check also returns false, but with no alert, so that
		/// row is skipped without a message.
		/// </summary>
		private bool CouldCategoryBeRemoved(int categoryId)
		{
			try
			{
				if(IsCategoryHasChildCategory(categoryId))
				{
                    Response.Write("<script language=javascript>alert('分类存在子分类！不允许删除。');</script>");
					return false;
				}

				if(IsCategoryHasMailbox(categoryId))
				{
                    Response.Write("<script language=javascript>alert('分类下存在邮箱！不允许删除。');</script>");
					return false;
				}
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		private bool IsCategoryHasMailbox(int categoryId)
		{
			DataSet ds = mailboxDao.SelectBySortId(categoryId);
			// Only a result whose first table has zero rows counts as empty, and a DataSet with no
			// tables is treated as having mailboxes. A null DataSet throws, which
			// CouldCategoryBeRemoved turns into false.
			if(ds.Tables.Count != 0 && ds.Tables[0].Rows.Count == 0)
				return false;
			else
				return true;
		}

		private bool IsCategoryHasChildCategory(int categoryId)
		{
			DataSet ds = pubTypeDictDao.SelectByParentId(categoryId);
			// Same rule as IsCategoryHasMailbox, applied to the child categories of categoryId.
			if(ds.Tables.Count != 0 && ds.Tables[0].Rows.Count == 0)
				return false;
			else
				return true;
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
			this.SubjectSequence.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectSequence_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region SelectAll_CheckedChanged -- 全选
		/// <summary>
		/// Sets or clears the IsSelected box on every row now in the grid; rows bound later get the
		/// checked state from DataGrid1_ItemDataBound.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach(DataGridItem dataItem in DataGrid1.Items)
				{
					HtmlInputCheckBox isSelected = (HtmlInputCheckBox)dataItem.FindControl("IsSelected");
					isSelected.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem dataItem in DataGrid1.Items)
				{
					HtmlInputCheckBox isSelected = (HtmlInputCheckBox)dataItem.FindControl("IsSelected");
					isSelected.Checked=false;
				}
			}
		}
		#endregion

		#region Sequence_Click -- 排序
		/// <summary>
		/// Writes each row's sequence box back to the database, with an empty box stored as 999,
		/// then rebinds so the grid shows the new order. A non-numeric value throws and ends the
		/// loop, so rows before it keep their update and the rows after it get none.
		/// </summary>
		private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try{
				foreach(DataGridItem dataItem in DataGrid1.Items)
				{
					// DataKeys is indexed by ItemIndex and holds each row's id; this unboxing cast
					// requires the key to be stored as an Int32.
					int id=(int)DataGrid1.DataKeys[dataItem.ItemIndex];
					TextBox txtSequence=(TextBox)dataItem.FindControl("TXT_SEQUENCE");
					int seq=(txtSequence==null || txtSequence.Text =="")?999:Convert.ToInt32(txtSequence.Text);

					pubTypeDictDao.UpdateSequence(id,seq);
				}
				DataGridBind();
				Response.Write("<script language=javascript>alert('排序更新成功！');</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('排序更新失败！');</script>");
			}
		}
		#endregion

		#region Delete_Click -- 删除
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				// Unchecked rows and rows refused by CouldCategoryBeRemoved are skipped, so one
				// blocked category does not stop the others. The grid is rebound once, after the
				// loop.
				foreach(DataGridItem dataItem in DataGrid1.Items)
				{
					HtmlInputCheckBox isSelected=(HtmlInputCheckBox)dataItem.FindControl("IsSelected");
					if(! isSelected.Checked)
						continue;
					
					int id=Convert.ToInt32(DataGrid1.DataKeys[dataItem.ItemIndex]);

					if(!CouldCategoryBeRemoved(id))
					{
						continue;
					}

					pubTypeDictDao.Delete(id);
				}
				DataGridBind();
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('分类删除失败！');</script>");
			}
		}
		#endregion

		#region DataGrid1_ItemDataBound -- 载入时绑定
		/// <summary>
		/// Handles only data rows (Item and AlternatingItem, not header, footer or pager). It
		/// points the edit image at EditCategory.aspx with the row's id, the current parent and
		/// type=2, and a null ID gives Id=0.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if((e.Item.ItemType==ListItemType.Item) || (e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRow row=((DataRowView)e.Item.DataItem).Row;

				int id=0;
				if(!row.IsNull("ID"))
					id=Convert.ToInt32(row["id"]);

				HtmlImage imgEdit=(HtmlImage)e.Item.FindControl("EditButton");
				imgEdit.Src="../"+SkinPath+"/images/icon3.gif";
				imgEdit.Attributes["style"]="cursor:hand";
				imgEdit.Attributes["onclick"]="javascript:window.location='EditCategory.aspx?Id="+id+"&parentId="+ParentId.Value+"&type=2'";

				// Keeps select-all in effect across rebinds, for example after paging, by checking
				// each newly bound row.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox isSelected=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					isSelected.Checked=true;
				}
			}
		}
		#endregion

		/// <summary>
		/// Each page change re-runs both queries in DataGridBind with the pager's new index.
		/// </summary>
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			DataGridBind();
		}
	}
}

/*
 * Shows a paged list of users from DAOWeb_UserInfo and deletes the checked ones. PageDataGrid
 * fetches the page named by TPager1 and runs on first load and on each page change. ItemDataBound
 * wires each row's edit icon to UserInfo.aspx in update mode. SelectAll ticks or clears all row
 * checkboxes, and deletion removes each checked row by its grid key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.admin.UserManager
{
	/// <summary>
	/// UserList 的摘要说明。
	/// </summary>
	public class UserList : ParentPage
	{
		#region 添加到 OnInit 代码的自定义声明

		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;

		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DataGrid grdUser ;
        public head Head1;
		protected string SkinPath
        {
            set { Skin = value; }
            get { return Skin; }
        }

		#endregion 添加到 OnInit 代码的自定义声明

		private void Page_Load(object sender, System.EventArgs e)
		{
			string subtitle= string.Empty;
			string title=string.Empty;
			
			subtitle="用户管理";
			title="个人用户列表";

			// The header title is set on every request, postbacks included.
			Head1.SetTitle(subtitle,title);
			if (!IsPostBack)
			{
				PageDataGrid();
				// The grid is bound here only on first load; later requests rebind through the
				// pager handler.
				SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
				this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";
			}
		}

		public void PageDataGrid() 
		{
			DataAccess.DAOWeb_UserInfo _Dao=new DataAccess.DAOWeb_UserInfo();
			DataSet ds=null;

			int RecordCoun =0;
			// The pager index is zero-based while the DAO takes a one-based page number, so index
			// 2 requests page 3; RecordCoun returns the total row count.
			ds = _Dao.GetUserInfoList(TPager1.PageSize, TPager1.CurrentPageIndex + 1, ref RecordCoun);
			// Msg is shown for a null result or an empty first table.
			if (ds == null || ds.Tables[0].Rows.Count == 0)
			{
				Msg.Visible = true;
			}
			else
			{
				Msg.Visible = false;
			}
			grdUser.DataSource = ds;
			grdUser.DataBind();
			this.TPager1.RecordCount = RecordCoun;
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// These two handlers are wired here, outside InitializeComponent, after the
			// designer-generated ones.
			this.grdUser.ItemDataBound += new DataGridItemEventHandler(grdPosition_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(TPager1_PagerChanged);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void grdPosition_ItemDataBound(object sender, DataGridItemEventArgs e)
		{           
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRow dr = ((DataRowView) e.Item.DataItem).Row;
				int PositionID = 0;
				// A null id leaves 0, so that row's edit link targets id=0.
				if (!dr.IsNull("id"))    
					PositionID = Convert.ToInt32(dr["id"]);
                
				System.Web.UI.HtmlControls.HtmlImage hi = new HtmlImage();	
				hi = (System.Web.UI.HtmlControls.HtmlImage) e.Item.FindControl("EditButton");
				hi.Attributes["style"] = "cursor:hand";
				// The type=update value makes UserInfo hide its add button and load this record.
				hi.Attributes["onclick"] = "javascript:window.location='UserInfo.aspx?id=" + PositionID.ToString() + "&type=update'";
				// Rows bound while SelectAll is ticked start checked.
				if(SelectAll.Checked)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSel = new HtmlInputCheckBox();
					IsSel = (System.Web.UI.HtmlControls.HtmlInputCheckBox) e.Item.FindControl("IsSelected");
					IsSel.Checked = true;
				}
			}
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach(DataGridItem item in grdUser.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSel = new HtmlInputCheckBox();
					IsSel = (System.Web.UI.HtmlControls.HtmlInputCheckBox) item.FindControl("IsSelected");
					IsSel.Checked = true;
				}
			}
			else
			{
				foreach(DataGridItem item in grdUser.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSel = new HtmlInputCheckBox();
					IsSel = (System.Web.UI.HtmlControls.HtmlInputCheckBox) item.FindControl("IsSelected");
					IsSel.Checked = false;
				}
			}

		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int m=0;
			try 
			{
				DataAccess.DAOWeb_UserInfo _Dao=new DataAccess.DAOWeb_UserInfo();
				foreach(DataGridItem item in grdUser.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSel = new HtmlInputCheckBox();
					// Each row's key comes from the grid's DataKeys at the same index as the item.
					int _id= Convert.ToInt32(grdUser.DataKeys[item.ItemIndex]);
					IsSel = (System.Web.UI.HtmlControls.HtmlInputCheckBox) item.FindControl("IsSelected");
					// m takes each delete's result in turn, so the message chosen below reflects
					// the last checked row; with nothing checked, m stays 0 and the failure
					// message is shown.
					if (IsSel.Checked)					
						m= _Dao.DelUserInfoByID(Convert.ToInt32(_id.ToString()));
				}
				if (m>=1)
				{
					AlertMessage("删除成功！","UserList.aspx",false);
				}
				else
				{
					AlertMessage("删除失败！");
				}
			}
			catch(Exception) 
			{
				AlertMessage("删除失败！");
			}		
		}


		#region 分页
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}
		#endregion
	}
}

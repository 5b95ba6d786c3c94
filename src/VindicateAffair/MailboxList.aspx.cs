/*
 * Lists the mailboxes of one category in a paged grid, with per-row edit links, sequence editing,
 * selection and bulk delete. On the first request the category is copied from the query string
 * into the hidden fields CategoryId and CategoryName, and postbacks reuse it from the form.
 * Session and the ShowInvalidMailbox box hold whether invalid mailboxes are included. Page_Load
 * swaps mailboxDao before any handler runs, so every query in the request uses the matching DAO.
 * Category 0 sets hidQZFlag, which makes delete also remove the warden records with the same ids.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using obdeza.orgService;
using DataAccess;
namespace Admin.VindicateAffair
{
	/// <summary>
	/// MailboxList 的摘要说明。
	/// </summary>
	public class MailboxList : AbstractPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryName;
		protected System.Web.UI.WebControls.CheckBox ShowInvalidMailbox;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidQZFlag;
		/// <summary>
		/// Replaced during the request by Page_Load and by the ShowInvalidMailbox handler; every
		/// bind, update and delete goes through whichever instance is current.
		/// </summary>
		private DataAccess.DAOWeb_Mailbox mailboxDao = new DataAccess.DAOWeb_Mailbox();
		private DAO_TB_WARDEN daoWarden = new DAO_TB_WARDEN();

		#region 页面初始化事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// On a fresh request the saved choice is restored. Session holds a bool whose
				// ToString gives "True" or "False", which bool.Parse accepts.
				if (Session["ShowInvalidMailboxChecked"] != null)
				{
					ShowInvalidMailbox.Checked = bool.Parse(Session["ShowInvalidMailboxChecked"].ToString());
				}
			}
			// Also runs on postbacks: the posted check box state picks the DAO, so paging and
			// sorting keep showing invalid mailboxes.
			if (ShowInvalidMailbox.Checked)
			{
				mailboxDao = mailboxDao.CreateMailboxWithInvalidDao();
			}
			if(!IsPostBack)
			{
				InitialCustomer();
			}
				
		}
		#endregion

		#region 根据某自定义分类ID得到自定义分类信息
		private void InitialCustomer()
		{
			ProcessRequestParams();
			SetDataGridImageUrl();
			DataGridBind();
				
		}
		#endregion

		#region 向DataGridBind中填充数据
		private void SetDataGridImageUrl()
		{
			SubjectSequence.ImageUrl    = "../"+SkinPath+"/images/sort.gif";
			SubjectDelete.ImageUrl      = "../"+SkinPath+"/images/delete.gif";
			SubjectDelete.Attributes["onClick"] = "javascript:return del();";
		}

		/// <summary>
		/// A missing or empty categoryId falls back to "1", and a missing name falls back to the
		/// root label. With ?categoryId=0, CategoryId holds "0" and hidQZFlag becomes "1".
		/// </summary>
		private void ProcessRequestParams()
		{
			string reqCategoryId = Request.QueryString["categoryId"];
			string reqCategoryName = Request.QueryString["categoryName"];
			if(reqCategoryId != null && reqCategoryId.ToString() !="")
			{
				CategoryId.Value = reqCategoryId;
			} 
			else
			{
				CategoryId.Value = "1";
			}
			if(reqCategoryName != null && reqCategoryName!=string.Empty)
			{
				CategoryName.Value = reqCategoryName;
			}
			else
			{
				CategoryName.Value = "信箱管理";
			}
			// hidQZFlag is only ever set here, never cleared, and the form carries it across
			// postbacks.
			if (reqCategoryId != null && reqCategoryId.ToString() =="0")
			{
				hidQZFlag.Value = "1";
			}
		}

		private void DataGridBind()
		{
			int counter=0;
			// The page is one-based (CurrentPageIndex 0 requests page 1), and the DAO returns the
			// total through counter, so one call feeds both the grid and the pager. CategoryId
			// must parse as an integer or Convert.ToInt32 throws.
			DataSet ds=mailboxDao.SelectBySortId(Convert.ToInt32(CategoryId.Value),TPager1.PageSize,TPager1.CurrentPageIndex+1,out counter);
			if(ds == null || ds.Tables[0].Rows.Count==0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			DataGrid1.DataSource = ds;
			DataGrid1.DataBind();
			TPager1.RecordCount = counter;
		}
		#endregion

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
			this.ShowInvalidMailbox.CheckedChanged += new System.EventHandler(this.ShowInvalidMailbox_CheckedChanged);
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectSequence.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectSequence_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region DataGrid ItemDataBound
		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem ||e.Item.ItemType == ListItemType.Item)
			{
				DataRow dataRow = ((DataRowView)e.Item.DataItem).Row;

				int Id = 0;
				// A null ID gives 0 in the edit link instead of throwing.
				if(!dataRow.IsNull("ID")) Id=Convert.ToInt32(dataRow["id"]);

				HtmlImage ebutton=(HtmlImage)e.Item.FindControl("EditButton");
				ebutton.Src = "../"+SkinPath+"/images/icon3.gif";
				ebutton.Attributes["style"]="cursor:hand";
				// The edit link passes the mailbox id, the current category and type=2 to
				// EditMailbox.aspx.
				ebutton.Attributes["onclick"]="javascript:window.location='EditMailbox.aspx?Id="+Id.ToString()+"&categoryId="+CategoryId.Value+"&type=2'";

				if (SelectAll.Checked)
				{
					HtmlInputCheckBox chk=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					chk.Checked = true;
				}
			}

		}
		#endregion

		#region 排序按钮事件
		private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				foreach(DataGridItem item in DataGrid1.Items)
				{
					// The direct cast needs the grid key to be a boxed int; a key of any other
					// numeric type throws and the catch reports failure.
					int Id = (int)DataGrid1.DataKeys[item.ItemIndex];
					TextBox txtSequence =(TextBox)item.FindControl("TXT_SEQUENCE");
					// A missing or blank sequence box defaults to 999. Non-numeric text throws, so
					// the whole update reports failure while rows before it stay updated.
					int Sequence = ((txtSequence==null)||(txtSequence.Text==""))?999:Convert.ToInt32(txtSequence.Text);
					mailboxDao.UpdateSequence(Id,Sequence);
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

		#region 点击全选事件
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (SelectAll.Checked)
			{
				foreach(DataGridItem item in DataGrid1.Items)
				{
					HtmlInputCheckBox chk = (HtmlInputCheckBox)item.FindControl("IsSelected");
					chk.Checked = true;
				}
			} 
			else
			{
				foreach(DataGridItem item in DataGrid1.Items)
				{
					HtmlInputCheckBox chk = (HtmlInputCheckBox)item.FindControl("IsSelected");
					chk.Checked = false;
				}
			}
		}
		#endregion

		#region 删除按钮事件
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
			
				// For category 0, each checked mailbox id is also deleted through daoWarden, right
				// after the mailbox itself.
				if(hidQZFlag.Value.Equals("1"))
				{	
					foreach(DataGridItem item in DataGrid1.Items)
					{
						int Id = Convert.ToInt32(DataGrid1.DataKeys[item.ItemIndex]);
						HtmlInputCheckBox chk = (HtmlInputCheckBox)item.FindControl("IsSelected");
						if(!chk.Checked)
						{
							continue;
						}
						mailboxDao.Delete(Id);
						daoWarden.Delete(Id);
					}
				}
				else
				{
				foreach(DataGridItem item in DataGrid1.Items)
					{
					
						// The key is read before the check box test; unchecked rows are then
						// skipped.
						int Id = Convert.ToInt32(DataGrid1.DataKeys[item.ItemIndex]);
						HtmlInputCheckBox chk = (HtmlInputCheckBox)item.FindControl("IsSelected");
						if(!chk.Checked)
						{
							continue;
						}
						mailboxDao.Delete(Id);
					}
				}
				// Rebinds so the deleted rows disappear and the record count updates.
				DataGridBind();

			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('邮箱删除失败！');</script>");
			}

		}
		#endregion

		#region TPager PagerChanged 事件
		/// <summary>
		/// Rebinds with the current CategoryId and DAO; DataGridBind reads the new page index from
		/// TPager1.
		/// </summary>
		private void TPager1_PagerChanged(object sender,Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			DataGridBind();
		}
		#endregion

		#region 是否显示无效邮箱
		/// <summary>
		/// While invalid mailboxes are shown, the delete button and the row check boxes are hidden
		/// before the grid is rebound.
		/// </summary>
		private void ShowInvalidMailbox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ShowInvalidMailbox.Checked)
			{
				SubjectDelete.Visible = false;
				foreach(DataGridItem item in DataGrid1.Items)
				{
					HtmlInputCheckBox chk = (HtmlInputCheckBox)item.FindControl("IsSelected");
					chk.Visible = false;
				}
				mailboxDao = mailboxDao.CreateMailboxWithInvalidDao();
				// The choice is saved so Page_Load restores it on the next fresh request to this
				// page.
				Session["ShowInvalidMailboxChecked"] = true;
			}
			else
			{
				// A plain DAO is created, so the rebind below lists only the mailboxes it returns.
				mailboxDao = new DAOWeb_Mailbox();
				Session["ShowInvalidMailboxChecked"] = false;
			}
			DataGridBind();
		}
		#endregion
	}
}

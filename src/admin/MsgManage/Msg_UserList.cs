/*
 * Lists user subscription records in a paged grid of 20 rows with bulk delete. PageDataGrid
 * fetches the current page from the subscribe data access object. It shows the empty-result label
 * when nothing returns and sets the pager total from the count returned by ref. Pager changes and
 * deletes rebind through PageDataGrid. dg_Msg_ItemDataBound turns the source-table code in column
 * 1 into a display label and checks new rows when select-all is on.
 */
using System; 
using System.Data; 
using System.Web; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using Beyondbit.CService.WebControls;



		namespace Admin.admin.MsgManage
		{
			/// <summary>
			/// Msg_UserList 的摘要说明。
			/// </summary>
			public class Msg_UserList : ParentPage
			{
				protected System.Web.UI.WebControls.CheckBox SelectAll;
				protected System.Web.UI.WebControls.ImageButton SubjectDelete;
				protected System.Web.UI.WebControls.ImageButton butAdd;
				protected System.Web.UI.WebControls.DataGrid dg_Msg;
				protected System.Web.UI.WebControls.Label Msg;
				protected Beyondbit.CService.WebControls.TPager TPager1;
				protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
				protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

				DataAccess.DAOWeb_TB_Subscribe Tb_Subscribe = new DataAccess.DAOWeb_TB_Subscribe();
				protected string SkinPath {
					get{
						return Skin;
					}
					set{
						Skin = value;
					}
				}
				private void Page_Load(object sender, System.EventArgs e)
				{
					IsSession();
					if (!IsPostBack)
					{
						// Page size is fixed before the first fetch.
						TPager1.PageSize =20;
						SubjectDelete.ImageUrl = "../"+SkinPath+"/images/delete.gif";
						butAdd.ImageUrl = "../"+SkinPath+"/images/new.gif";
						SubjectDelete.Attributes["onClick"] = "javascript:return del();";
	
						PageDataGrid();
					}
				}
				/// <summary>
				/// Sets every row's IsSelected checkbox to match the select-all box; each row
				/// template must contain that control.
				/// </summary>
				private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
				{	
					if (this.SelectAll.Checked == true)
					{
						foreach(DataGridItem item in dg_Msg.Items)
						{
							
							HtmlInputCheckBox HtmlIC = new HtmlInputCheckBox();
							HtmlIC = (HtmlInputCheckBox)item.FindControl("IsSelected");
							HtmlIC.Checked = true;
						}//foreach
					}//if
					else
					{
						foreach(DataGridItem item in dg_Msg.Items)
						{
							HtmlInputCheckBox HtmlIC = new HtmlInputCheckBox();
							HtmlIC = (HtmlInputCheckBox)item.FindControl("IsSelected");
							HtmlIC.Checked = false;
						}//foreach
					}//else
				}

				private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
				{
					
					int word_count = 0;

					try{

						foreach(DataGridItem item in this.dg_Msg.Items)
						{
							HtmlInputCheckBox HtmlIC = new HtmlInputCheckBox();
							
							// The key is read by the row's position on the current page. A key
							// that is not numeric makes Convert.ToInt32 throw, and the catch below
							// handles it.
							int MsgID = Convert.ToInt32(this.dg_Msg.DataKeys[item.ItemIndex]);
							
							HtmlIC = (HtmlInputCheckBox)item.FindControl("IsSelected");
							// Rows are deleted one at a time. If a call throws, rows already
							// deleted stay deleted and the failure alert is written.
							if(HtmlIC.Checked) Tb_Subscribe.MsgDelete(MsgID); 
						}
					
						PageDataGrid();
						if( word_count == 1) 
							Response.Write("<script language=javascript>alert('删除成功！');</script>");
					}catch(Exception){
						Response.Write("<script language=javascript>alert('删除失败！');</script>");
				}
			}

			public void PageDataGrid()
			{
				int count=0;
				// CurrentPageIndex counts from 0 while the query counts from 1, so index 0 asks
				// for page 1.
				System.Data.DataSet ds = Tb_Subscribe.GetUserSubscribeInfo(TPager1.PageSize,TPager1.CurrentPageIndex + 1, ref count);
				if(ds==null||ds.Tables[0].Rows.Count==0)
					Msg.Visible=true;
				else
					Msg.Visible=false;
				dg_Msg.DataSource = ds;
				dg_Msg.DataBind();
				if (count>0)
				{
					TPager1.RecordCount = count;
				}
				else
				{
					TPager1.RecordCount = 0;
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
				this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
				this.dg_Msg.ItemDataBound += new DataGridItemEventHandler(dg_Msg_ItemDataBound);
				this.TPager1.PagerChanged += new TPager.PageChangedEventHandler(TPager1_PagerChanged);
				this.Load += new System.EventHandler(this.Page_Load);
					
			}
			#endregion

			private void TPager1_PagerChanged(object sender, PageChangedEventArgs e)
			{
					PageDataGrid();
			}
			private void dg_Msg_ItemDataBound(object sender,DataGridItemEventArgs e)
			{
					if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
					{
						DataRow dr =((DataRowView)e.Item.DataItem).Row;	
						int Msg_ID=0;
						if(!dr.IsNull("id"))
							Msg_ID=Convert.ToInt32(dr["id"]);
						HtmlImage images = new HtmlImage();

						// New rows bound while select-all is on start checked.
						if (SelectAll.Checked == true)
						{
							HtmlInputCheckBox HtmlIC = new HtmlInputCheckBox();
							HtmlIC = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
							HtmlIC.Checked = true;
						}
						// Exactly "TB_CONNWORK" gets the first label; every other value, including
						// an empty cell, gets the second.
						if(e.Item.Cells[1].Text=="TB_CONNWORK")
							e.Item.Cells[1].Text="区长信箱反馈";
						else
							e.Item.Cells[1].Text="办事反馈";
					
					}

			}
	}
}

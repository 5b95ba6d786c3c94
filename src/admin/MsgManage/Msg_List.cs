/*
 * Lists message-send records in a paged grid with a flag filter and bulk delete. The filter clause
 * lives in ViewState["where"]: Page_Load sets it to empty on the first request, btnSearch_Click
 * replaces it from the dropdown, and PageDataGrid passes it on every fetch, so it must be set
 * before PageDataGrid runs. Pager changes, searches and deletes all reload through PageDataGrid.
 * dg_Msg_ItemDataBound then rewrites each row's status cell and carries the select-all state onto
 * newly bound rows.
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
			/// Msg_List 的摘要说明。
			/// </summary>
			public class Msg_List : ParentPage
			{
				protected System.Web.UI.WebControls.CheckBox SelectAll;
				protected System.Web.UI.WebControls.ImageButton SubjectDelete;
				protected System.Web.UI.WebControls.ImageButton butAdd;
				protected System.Web.UI.WebControls.Label Msg;
				protected Beyondbit.CService.WebControls.TPager TPager1;
				protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
				protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
				protected System.Web.UI.WebControls.Button btnSearch;
				protected System.Web.UI.WebControls.DataGrid dg_Msg;
				protected System.Web.UI.WebControls.DropDownList ddlDept;

				DataAccess.DAOWeb_TB_MsgSend TB_MsgSend = new DataAccess.DAOWeb_TB_MsgSend();
				protected String SkinPath {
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
						// Set before the first PageDataGrid call, so the first fetch asks for 20
						// rows.
						TPager1.PageSize =20;
						SubjectDelete.ImageUrl = "../"+SkinPath+"/images/delete.gif";
						butAdd.ImageUrl = "../"+SkinPath+"/images/new.gif";
						SubjectDelete.Attributes["onClick"] = "javascript:return del();";
						ViewState["where"] = "";
						PageDataGrid();
					}
				}
				/// <summary>
				/// Each row template must contain a checkbox with the id IsSelected. Otherwise
				/// FindControl returns null and setting Checked throws.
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
							// DataKeys is indexed by the row's position on the current page,
							// matching the rows bound for this page.
							int MsgID = Convert.ToInt32(this.dg_Msg.DataKeys[item.ItemIndex]);
							HtmlIC = (HtmlInputCheckBox)item.FindControl("IsSelected");
							// Each checked row is deleted in its own call. If a call throws, the
							// loop stops, rows already deleted stay deleted, and the catch writes
							// the failure alert.
							if(HtmlIC.Checked) TB_MsgSend.MsgDelete(MsgID); 
						}
					
						// Rebinding after the loop reloads the current page, so deleted rows no
						// longer show.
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
				// The pager counts pages from 0 and the query counts from 1, so index 2 with size
				// 20 asks for page 3. count comes back through ref as the total used for the
				// pager.
				System.Data.DataSet ds = TB_MsgSend.GetMsgSend(TPager1.PageSize,TPager1.CurrentPageIndex + 1, ref count, ViewState["where"].ToString());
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
				this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
				this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
				this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
				this.butAdd.Click += new System.Web.UI.ImageClickEventHandler(this.butAdd_Click);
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
						if(!dr.IsNull("Msg_ID"))
							Msg_ID=Convert.ToInt32(dr["Msg_ID"]);	
						// Rows bound while select-all is on start checked, so moving to another
						// page keeps the select-all state.
						if (SelectAll.Checked == true)
						{
							HtmlInputCheckBox HtmlIC = new HtmlInputCheckBox();
							HtmlIC = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
							HtmlIC.Checked = true;
						}
						// Column 3 holds the send flag as text. Exactly "0" gets the not-sent
						// label; any other value, including an empty cell, gets the sent label.
						if(e.Item.Cells[3].Text=="0")
							e.Item.Cells[3].Text="未发送";
						else
							e.Item.Cells[3].Text="已发送";
					}

			}
			private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
			{
				Response.Redirect("Msg_Add.aspx?Type=Add");
			}

			private void btnSearch_Click(object sender, System.EventArgs e)
			{
				string DeptID=this.ddlDept.SelectedValue;

				// An empty selection clears the filter. Otherwise the value is wrapped in single
				// quotes with inner quotes doubled, so a'b becomes 'a''b'.
				if(DeptID== "")
					ViewState["where"] = "";
				else
					ViewState["where"] = "and Msg_Flag='"+DeptID.Replace("'","''")+"'";
					
				// Returns to the first page, so a smaller filtered result is not shown from past
				// its last page.
				TPager1.CurrentPageIndex = 0;
				PageDataGrid();
				
			}
	}
}

/*
 * Lists accepts spots ten per page in a grid, with bulk delete, select-all and saving of per-row
 * sequence values. The search filter is built on the first request, limited to the session
 * department for non-admins, and kept in view state through the search property, so paging and
 * later postbacks reuse it. PageDataGrid is the one path that queries the DAO and rebinds grid and
 * pager, and each row's navigation buttons are wired as the rows bind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataCommon.SearchModel;
using Common;
namespace Admin.AcceptsSpotManager
{
	/// <summary>
	/// AcceptsSpotList 的摘要说明。
	/// </summary>
	public class AcceptsSpotList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlTableCell adminVisble;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;

		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Must match search.PageSize in PageDataGrid (both 10) so the pager's page count
			// agrees with the rows returned.
			TPager1.PageSize = 10;
			// The delete button returns del()'s result, so a false return cancels the postback.
			SubjectDelete.Attributes["onClick"] = "javascript:return del();";
			//Put user code to initialize the page here
			if(!IsPostBack)
			{
			    // Non-admins see only their department: the filter takes the session orgDn; admins
			    // get an empty filter.
			    if(!IsAdmin())
				{
					SearchAcceptsSpot sr=new SearchAcceptsSpot();
	
					sr.AS_DEPTID = Session["orgDn"].ToString();

					search=sr;
					PageDataGrid();
				}
		
				else
				{
					SearchAcceptsSpot sr=new SearchAcceptsSpot();
	
					search=sr;
					PageDataGrid();
				}
                
			}			
		}
		/// <summary>
		/// Shows or hides the admin cell together with grid column index 7, the eighth column.
		/// </summary>
		private void IsVisble(bool IsVisble)
		{
			adminVisble.Visible = IsVisble;                  
			grdBusLine.Columns[7].Visible = IsVisble;
		}
		
		/// <summary>
		/// Queries one page with the stored filter and rebinds. The pager index is zero-based and
		/// the search page one-based, e.g. pager index 2 requests page 3. The total is read from
		/// search.RecordCount after the call because IsGetRecordCount asks for it; zero shows the
		/// Msg label and resets the pager.
		/// </summary>
		private void PageDataGrid()
		{
			DataAccess.DAOWeb_TB_ACCEPTSSPOT dao=new DataAccess.DAOWeb_TB_ACCEPTSSPOT();

			search.IsGetRecordCount=true;
			search.CurrentPage=TPager1.CurrentPageIndex+1;
			search.IsPagination=true;
			search.PageSize=10;

			DataSet ds = dao.GetTB_ACCEPTSSPOTListPage(search);
			int recordCount = search.RecordCount;
			PublicMethod.DataBindGrid(grdBusLine,ds);

			if (recordCount>0)
			{
				Msg.Visible=false;
				TPager1.RecordCount = recordCount;
			}
			else
			{
				Msg.Visible=true;
				TPager1.RecordCount = 0;
			}
		}

		
		/// <summary>
		/// Sets every row checkbox on the current page to match SelectAll.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{				
			HtmlInputCheckBox IsSelected;
			foreach(DataGridItem item in this.grdBusLine.Items) 
			{
				if(SelectAll.Checked)
				{
					IsSelected = new HtmlInputCheckBox();
					IsSelected = (HtmlInputCheckBox)item.FindControl("IsSelected");
					IsSelected.Checked = true;
				}
				else
				{
					HtmlInputCheckBox IsSelected1 = new HtmlInputCheckBox();
					IsSelected1 = (HtmlInputCheckBox)item.FindControl("IsSelected");
					IsSelected1.Checked = false;
				}
			}		
		}
		
		/// <summary>
		/// For each checked row, queues deletes of the spot's attachments, rule settings, types
		/// and, last, the spot row into the transaction executor and executes them; a false result
		/// throws and is shown as an alert. After that, contents published for the ID are removed
		/// one at a time. A failure stops the loop, leaving rows handled earlier deleted.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            DataBase.ISQLTransactionExecutive sqlExec = DataBase.DataBaseFactory.Instance.GetSQLTransactionExecutive();
			//设置删除连接的sql
            DataAccess.DAOWeb_TB_ACCEPTSSPOT webSiteDao = new DataAccess.DAOWeb_TB_ACCEPTSSPOT();
			DataAccess.DAOWeb_TB_ACCEPTPROC dao=new DataAccess.DAOWeb_TB_ACCEPTPROC();
            DataAccess.DAOWeb_TB_ACCEPTSSPOTATTCH Imagedao = new DataAccess.DAOWeb_TB_ACCEPTSSPOTATTCH();
            DataAccess.DAOWeb_TB_ACCEPTPROCTYPE daoType = new DataAccess.DAOWeb_TB_ACCEPTPROCTYPE();
			Busi_ContentSubject newContentSubject = new Busi_ContentSubject();
			DataAccess.DAOWeb_Content daoContent = new DataAccess.DAOWeb_Content();

            try
            {
                foreach (DataGridItem item in grdBusLine.Items)
                {
                    HtmlInputCheckBox chkDel = new HtmlInputCheckBox();
                    chkDel = (HtmlInputCheckBox)item.FindControl("IsSelected");

                    // DataKeys hold each row's spot ID in ItemIndex order.
                    int DeleteID = Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);

                    if (chkDel.Checked == true)
                    {
                        sqlExec.AddCommand(Imagedao.DeleteTB_ACCEPTSSPOTATTCHByAS_IDTran(DeleteID));

                        //删除规则配置的信息
                        sqlExec.AddCommand(dao.DeleteTB_ACCEPTPROCByAS_IDTran(DeleteID));

                        //删除类型
                        sqlExec.AddCommand(daoType.DeleteTB_ACCEPTPROCTYPEByAs_IDTran(DeleteID));

                        sqlExec.AddCommand(webSiteDao.DeleteTB_ACCEPTSSPOTByAS_IDTran(DeleteID));

                        if (!sqlExec.Execute())
                            throw new Exception("删除受理点失败");

                        #region 删除发布系统中对于该办事类别的相关信息和文件
                        //当删除该办事类别时，删除该办事类别发布的新闻消息及相关文件
                        DataSet ds_content = daoContent.GetContentByexField(DeleteID);
                        // Only contents matched to this spot ID through GetContentByexField are
                        // removed.
                        if (ds_content.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds_content.Tables[0].Rows.Count; i++)
                            {
                                newContentSubject.DeleteContent(Convert.ToInt32(ds_content.Tables[0].Rows[i]["contentID"]));
                            }
                        }
                        #endregion
                    }
                }

                // Reloads the list page so the grid shows the remaining rows.
                AlertMessage("", "AcceptsSpotList.aspx", false);
            }
            catch (Exception err)
            {

                AlertMessage(err.Message);
            }
		}
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		/// <summary>
		/// Handles only data rows, which carry a DataRowView. It points the four image buttons at
		/// this as_id: edit, two views of the notice list differing by IsName 0 or 1, and the
		/// process info page. A null as_id leaves the parameter empty.
		/// </summary>
		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				DataRow dr =(DataRow) ((DataRowView)e.Item.DataItem).Row;
				
				string as_id=string.Empty;
				if(!dr.IsNull("as_id"))
					as_id = dr["as_id"].ToString();
				
				HtmlImage EditButton = new HtmlImage();
				HtmlImage btnflfg = new HtmlImage();
                HtmlImage gonggao = new HtmlImage();
                HtmlImage tbts = new HtmlImage();

				EditButton = (HtmlImage)e.Item.FindControl("EditButton");
				btnflfg =(HtmlImage)e.Item.FindControl("btnflfg");
                tbts = (HtmlImage)e.Item.FindControl("tbts");
                gonggao = (HtmlImage)e.Item.FindControl("gonggao");

				EditButton.Attributes["style"] = "cursor:hand";
                EditButton.Attributes["onclick"] = "javascript:window.location='AcceptsSpotAdd.aspx?as_id=" + as_id + "'";

                gonggao.Attributes["style"] = "cursor:hand";
                gonggao.Attributes["onclick"] = "javascript:window.location='NoticeAcceptList.aspx?as_id=" + as_id + "&IsName=0'";

                tbts.Attributes["style"] = "cursor:hand";
                tbts.Attributes["onclick"] = "javascript:window.location='NoticeAcceptList.aspx?as_id=" + as_id + "&IsName=1'";

                btnflfg.Attributes["style"] = "cursor:hand";
                btnflfg.Attributes["onclick"] = "javascript:window.location='ProcAcceptInfo.aspx?as_id=" + as_id + "'";
				
				// Rows bound while SelectAll is checked start checked, so the selection carries
				// over after paging.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					IsSelected = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					IsSelected.Checked = true;
				}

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
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.SortSEQUENCE.Click += new System.Web.UI.ImageClickEventHandler(this.SortSEQUENCE_Click);
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion

		/// <summary>
		/// Saves each row's sequence box with one update per row, reusing a single DTO. A missing
		/// or empty box saves 0; text such as "abc" throws a FormatException, which stops the loop
		/// with an alert after earlier rows were saved. Other exception types are not caught here.
		/// The grid is rebound afterwards.
		/// </summary>
		private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataAccess.DAOWeb_TB_ACCEPTSSPOT dao=new DataAccess.DAOWeb_TB_ACCEPTSSPOT();
            DataCommon.DTOWeb_TB_ACCEPTSSPOT model = new DataCommon.DTOWeb_TB_ACCEPTSSPOT();
			try
			{
			foreach(DataGridItem item in grdBusLine.Items)
			{
                int ID = Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);
                model.AS_ID = ID;
                TextBox txtSEQUENCE = (TextBox)item.FindControl("txtSequence");
                model.AS_SEQUENCE = txtSEQUENCE != null && txtSEQUENCE.Text != "" ? Convert.ToDecimal(txtSEQUENCE.Text) : 0;
                dao.UpdateAcceptsSpotSequence(model);
			}
			}
			catch (FormatException err)
			{
				AlertMessage(err.Message);
			}
			PageDataGrid();
		}

		/// <summary>
		/// Lazily creates an empty filter and keeps it in ViewState, so it survives this page's
		/// postbacks and must be serializable.
		/// </summary>
		private SearchAcceptsSpot search
		{
			get
			{
				if(this.ViewState["search"]==null)
				{
					SearchAcceptsSpot search=new SearchAcceptsSpot();
					this.ViewState["search"]=search;
					return search;
				}
				else
					return this.ViewState["search"] as SearchAcceptsSpot;
			}
			set{this.ViewState["search"]=value;}
		}
	}
}

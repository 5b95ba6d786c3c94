/*
 * Shows an admin list of proceeding records in a grid of ten rows per page, where the user can
 * delete checked rows, tick every row at once and save each row's sequence number. The search
 * criteria live in ViewState through the search property. Page_Load fills them on the first
 * request, either from a search another page left in Session or from a new search limited to the
 * user's orgDn when the user is not an admin. procListBind turns those criteria into one page of
 * results and binds it. grdBusLine_ItemDataBound then adds links, checkbox state and a highlighted
 * title to each row. Every later postback handler rebinds through the same procListBind, so the
 * filters stay in force.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.ProceedingManager
{
	public class proceedingList : ParentPage
	{

		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;

		/// <summary>
		/// Passes the inherited Skin value through, so the markup can read or set it.
		/// </summary>
		protected string SkinPath
		{
			get
			{
				return this.Skin;
			}
			set
			{
				Skin=value;
			}
		}
		
		#region "事件处理"
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Set on every request, before any binding happens; it must stay in step with the
            // PageSize of 10 that procListBind sends to the query.
            this.TPager1.PageSize = 10;
			if(!this.IsPostBack)
			{

                // A search that another page stored in Session is used only once, then removed, so
                // a later visit starts from the default criteria.
                if (Session["procSearch"] != null)
                {
                    DataCommon.SearchModel.SearchProceeding searchProceeding = new DataCommon.SearchModel.SearchProceeding();
                    searchProceeding = (DataCommon.SearchModel.SearchProceeding)Session["procSearch"];

                    Session.Remove("procSearch");

                    this.search = searchProceeding;
                    this.procListBind();
                }
                else
                {
                    DataCommon.SearchModel.SearchProceeding searchProceeding = new DataCommon.SearchModel.SearchProceeding();
                    if (!this.IsAdmin())
                        searchProceeding.DT_ID = Session["orgDn"].ToString();
                    this.search = searchProceeding;
                    this.procListBind();
                }
                // The client handler returns the result of del(), so a false result stops the
                // postback and nothing is deleted.
                this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";
			}
		}
		
		
		/// <summary>
		/// For each checked row it deletes the attachments, the extension rows and the
		/// common-proceeding rows, and only then the main record. The message depends only on x
		/// from the last delete of the last checked row. With no row checked, x stays 0 and the
		/// failure message is shown.
		/// </summary>
		private void SubjectDelete_Click(object sender, ImageClickEventArgs e)
		{
			//删除一个办事事项

			int x = 0;

			DataAccess.DAOWeb_TB_PROCEEDING daoProc = new DataAccess.DAOWeb_TB_PROCEEDING();
			DataAccess.DAOWeb_TB_COMMONPROCEED daoCommProc = new DataAccess.DAOWeb_TB_COMMONPROCEED();
			DataAccess.DAOWeb_TB_PROCEEDINGATTACH daoProcAtt = new DataAccess.DAOWeb_TB_PROCEEDINGATTACH();
			DataAccess.DAOWeb_TB_PROCEEDINGEX daoProcEx = new DataAccess.DAOWeb_TB_PROCEEDINGEX();

			try
			{
				HtmlInputCheckBox isSelected = new HtmlInputCheckBox();
				int prId;

				foreach(DataGridItem objItem in this.grdBusLine.Items)
				{
					isSelected = new HtmlInputCheckBox();
					
					//当前行的事项 ID
					prId = Convert.ToInt32(grdBusLine.DataKeys[objItem.ItemIndex]);
					
					isSelected = (HtmlInputCheckBox)objItem.FindControl("IsSelected");

					if(isSelected.Checked == true)
					{
						x = daoProcAtt.DeleteTTB_PROCEEDINGATTACH(prId);
						x = daoProcEx.DeleteTB_PROCEEDINGEXByPR_ID(prId);
						x = daoCommProc.DeleteTB_COMMONPROCEED(prId);
						x = daoProc.DeleteTB_PROCEEDING(prId);

					}
				}
				
				if( x == 1 )
					this.AlertMessage("办事事项删除成功！","proceedingList.aspx",false);
				else
					this.AlertMessage("办事事项删除失败！");
			}
			catch(Exception)
			{
				// A throw from any delete lands here, and this code does not undo the rows already
				// deleted before it.
				this.AlertMessage("办事事项删除失败！");
			}

		}

		/// <summary>
		/// Toggles each row's IsSelected box on the server, so every grid item must contain that
		/// control.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, EventArgs e)
		{
			//全选操作
			
			HtmlInputCheckBox isSelected = new HtmlInputCheckBox();

			if(SelectAll.Checked == true)
			{
				//全选
				foreach(DataGridItem objItem in this.grdBusLine.Items)
				{
					isSelected = new HtmlInputCheckBox();

					isSelected = (HtmlInputCheckBox)objItem.FindControl("IsSelected");

					isSelected.Checked = true;
				}
			}
			else
			{
				//全不选
				foreach(DataGridItem objItem in this.grdBusLine.Items)
				{
					isSelected = new HtmlInputCheckBox();

					isSelected = (HtmlInputCheckBox)objItem.FindControl("IsSelected");

					isSelected.Checked = false;
				}
			}
		}

        /// <summary>
        /// 绑定分页数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            // Rebinds with the stored search; procListBind reads the pager's new CurrentPageIndex.
            this.procListBind();
        }

        private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only data rows are decorated here; header and footer rows are skipped.
            if (e.Item.ItemType == ListItemType.Item
                || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;

                int proId = 0;

                // A null pr_id leaves 0, so both links then point to pr_id=0.
                if (!dr.IsNull("pr_id"))
                    proId = Convert.ToInt32(dr["pr_id"]);

                //修改
                HtmlImage editButton = new HtmlImage();
                editButton = (HtmlImage)e.Item.FindControl("EditButton");
                editButton.Attributes["style"] = "cursor:hand";
                editButton.Attributes["onclick"] = "javascript:window.location='proceedingModify.aspx?pr_id=" + proId + "'";

                //法律法规
                HtmlImage btnflfg = new HtmlImage();
                btnflfg = (HtmlImage)e.Item.FindControl("btnflfg");
                btnflfg.Attributes["style"] = "cursor:hand";
                btnflfg.Attributes["onclick"] = "javascript:window.location='ProceedLawInfo.aspx?pr_id=" + proId + "'";

                HtmlInputCheckBox isSelected = new HtmlInputCheckBox();

                //要全选
                if (this.SelectAll.Checked == true)
                {
                    isSelected = new HtmlInputCheckBox();
                    isSelected = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    isSelected.Checked = true;
                }

                Literal ltProcName = e.Item.FindControl("ltProcName") as Literal;
                //主题
                string procName = ltProcName.Text;
                // The name is cut by getStr to 40 and then HTML-encoded. The title attribute keeps
                // the full encoded name for hovering.
                string shortName = HttpUtility.HtmlEncode(Common.PublicMethod.getStr(procName, 40));
                if (search.PR_NAME != "")
                {
                    string searchName = HttpUtility.HtmlEncode(search.PR_NAME);
                    // The encoded search term is replaced inside the encoded short name, so the
                    // match is case-sensitive. A term cut off by the truncation is not
                    // highlighted. Example: term "tax" and short name "tax form" give "<b><font
                    // color=red>tax</font></b> form".
                    ltProcName.Text = "<a title=\"" + HttpUtility.HtmlEncode(procName) + "\"> " + shortName.Replace(searchName, "<b><font color=red>" + searchName + "</font></b>") + "</a>";
                }
                else
                    ltProcName.Text = "<a title=\"" + HttpUtility.HtmlEncode(procName) + "\"> " + shortName + "</a>";



            }

        }
        #endregion

        #region "过程"
        /// <summary>
        /// 绑定列表
        /// </summary>
        private void procListBind()
        {
            DataAccess.DAOWeb_TB_PROCEEDING daoProc = new DataAccess.DAOWeb_TB_PROCEEDING();
            search.IsGetRecordCount = true;
            // The pager index counts from zero and the query page counts from one, so index 2
            // requests page 3.
            search.CurrentPage = this.TPager1.CurrentPageIndex + 1;
            search.PageSize = 10;
            search.IsPagination = true;

            int recordCount;
            DataSet dsResult = daoProc.SelectViewPage(search);
            // Read after the call; SelectViewPage was given search with IsGetRecordCount set.
            recordCount = search.RecordCount;

            // Adds a display number that restarts at 1 on every page, so the first row of page 3
            // shows "1".
            dsResult.Tables[0].Columns.Add("col");
            for (int i = 0; i < dsResult.Tables[0].Rows.Count; i++)
            {
                dsResult.Tables[0].Rows[i]["col"] = (i + 1).ToString();
            }
            

            Common.PublicMethod.DataBindGrid(this.grdBusLine, dsResult);

            if (recordCount > 0)
            {
                this.Msg.Visible = false;
                this.TPager1.RecordCount = recordCount;
            }
            else
            {
                // With no records the empty message shows and the pager count is reset to 0.
                this.Msg.Visible = true;
                this.TPager1.RecordCount = 0;
            }
        }

        private DataCommon.SearchModel.SearchProceeding search
        {
            get
            {
                // On first access a default search is created and stored, so later changes to the
                // returned object act on the stored instance.
                if (this.ViewState["search"] == null)
                {

                    DataCommon.SearchModel.SearchProceeding searchItem = new DataCommon.SearchModel.SearchProceeding();

                    this.ViewState["search"] = searchItem;
                    return searchItem;
                }
                else
                    return (this.ViewState["search"] as DataCommon.SearchModel.SearchProceeding);
            }
            set
            {
                this.ViewState["search"] = value;
            }
        }
        /// <summary>
        /// Saves each row's sequence through a single DTO whose fields are overwritten on every
        /// row, then rebinds to show the new order.
        /// </summary>
        private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            DataAccess.DAOWeb_TB_PROCEEDING daoProcedings = new DataAccess.DAOWeb_TB_PROCEEDING();
            DataCommon.DTOWeb_TB_PROCEEDING dtoProcedings = new DataCommon.DTOWeb_TB_PROCEEDING();
            int intProceedingsId;
            TextBox txtSequence;

            foreach (DataGridItem objItem in this.grdBusLine.Items)
            {
                //当前行的事项 ID
                intProceedingsId = Convert.ToInt32(this.grdBusLine.DataKeys[objItem.ItemIndex]);
                dtoProcedings.PR_ID = intProceedingsId;
                txtSequence = (TextBox)objItem.FindControl("txtSequence");
                // An empty or missing sequence box saves 0; a row with non-numeric text is skipped.
                if (txtSequence != null && txtSequence.Text != "" && !int.TryParse(txtSequence.Text, out int number))
                    continue;
                // Example: "12" saves 12.
                dtoProcedings.PR_SEQUENCE = (txtSequence != null && txtSequence.Text != "") ? Convert.ToInt32(txtSequence.Text) : 0;
                daoProcedings.UpdateProcSequence(dtoProcedings);
            }
            this.procListBind();
        }

        #endregion

        #region Web 窗体设计器生成的代码

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Load and control handlers are
            // attached before those events fire.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SortSEQUENCE.Click += new System.Web.UI.ImageClickEventHandler(this.SortSEQUENCE_Click);
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion
	}
}

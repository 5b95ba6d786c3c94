/*
 * Shows questionnaires one page at a time and lets the user edit, preview, bulk delete and
 * resequence them. PageDataGrid is the main binding path: first load, paging, deleting and
 * resequencing all call it to refill the grid and the pager total. Each bound row gets edit and
 * preview links built from its QN_ID and QN_NAME, plus its own digits-only validator for the
 * sequence box. Delete and resequence read row ids from grdQuestion.DataKeys, which match the page
 * that was bound last.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using DataAccess;
using DataCommon;
using Beyondbit.CService;
using Beyondbit.CService.WebControls;
using System.Data.SqlClient;

namespace Admin.commentManger
{
	/// <summary>
	/// 问卷列表页
	/// </summary>
	public class questionnaireList : ParentPage
    {

		/// <summary>
		/// The only data-access object this page's code uses. The three advertising DAOs below are
		/// created but not called here.
		/// </summary>
		protected DataAccess.DAOWeb_TB_QUESTIONNAIRE dao_Qustion = new DataAccess.DAOWeb_TB_QUESTIONNAIRE();
		protected DataAccess.DAOWeb_TB_ADVFORM daoWeb_AdvForm = new DataAccess.DAOWeb_TB_ADVFORM();
		protected DataAccess.DAOWeb_TB_Advposition dao_TB_Postion = new DataAccess.DAOWeb_TB_Advposition();
		protected DataAccess.DAOWeb_TB_Advposition daoWeb_tb_advpostion = new DataAccess.DAOWeb_TB_Advposition();
        protected System.Web.UI.WebControls.ImageButton AdInfoAdd;
        protected System.Web.UI.WebControls.Label Msg;
	    protected System.Data.DataSet ds = null;
        protected TPager TPager1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton sortQuestion;
        protected System.Web.UI.WebControls.DataGrid grdQuestion;
		protected System.Web.UI.WebControls.Label lbMessage;

		/// <summary>
		/// FirstSkin
		/// </summary>
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin = value;
			}
		}

        #region 页面加载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!Page.IsPostBack)
            {
                PageDataGrid();
                // Image paths are built from the inherited skin folder. With a skin folder named
                // S, the add button shows ../S/images/new.gif.
                this.AdInfoAdd.ImageUrl = "../" + SkinPath + "/images/new.gif";
                this.SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
                this.sortQuestion.ImageUrl = "../" + SkinPath + "/images/sort.gif";
                // The client function del() must return true before the bulk delete posts back.
                this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";
            }
		}
        #endregion

		#region 绑定问卷列表
		private void BinderQustion()
		{
            ds = dao_Qustion.GetAllTB_QUESTIONNAIRE();
            grdQuestion.DataSource = ds;
            grdQuestion.DataBind();
		}

		#endregion

		#region InitializeComponent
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
			this.AdInfoAdd.Click += new System.Web.UI.ImageClickEventHandler(this.AdInfoAdd_Click);
			this.sortQuestion.Click += new System.Web.UI.ImageClickEventHandler(this.sortQuestion_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.grdQuestion.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdQuestion_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged_1);
			this.Load += new System.EventHandler(this.Page_Load);

		}
        #endregion

        #region 预览按钮事件
		/// <summary>
		/// Runs once for each bound row. Header and footer rows are skipped because they have no
		/// data item.
		/// </summary>
		private void grdQuestion_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				DataRow dr = ((DataRowView) e.Item.DataItem).Row;
				int qn_id=0;
				string qn_name=null;
				// A null QN_ID leaves the id at 0, so the links then point at QN_ID=0.
				if(!dr.IsNull("QN_ID"))
				{
					qn_id = System.Convert.ToInt32(dr["QN_ID"]);
				}

				if(!dr.IsNull("QN_NAME"))
				{
					qn_name = dr["QN_NAME"].ToString();
				}
											
				HtmlImage hig =new HtmlImage();
				hig = (HtmlImage)e.Item.FindControl("EditButton");
				hig.Src="../" + SkinPath + "/images/icon3.gif";
				hig.Attributes["style"]="cursor:hand";
				hig.Attributes["title"]="编辑问卷信息";
				// The edit link opens the info page in update mode, which is the mode that reads
				// QN_ID.
				hig.Attributes["onclick"]="javascript:window.location='questionnaireInfo.aspx?QN_ID=" + qn_id.ToString() + "&type=update'";

				HtmlImage vig = new HtmlImage();
				vig = e.Item.FindControl("ViewButton") as HtmlImage;
				vig.Src ="../"+ SkinPath +"/images/bot.gif";
				vig.Attributes["style"]="cursor:hand";
				vig.Attributes["title"]="预览问卷信息";
				// UrlEncode leaves apostrophes unencoded, so they are replaced with %27; otherwise
				// a name such as O'Neil would end the single-quoted script string. A null name
				// becomes empty.
				vig.Attributes["onclick"]="javascript:window.location='questionnairePreview.aspx?QN_ID="+qn_id.ToString()+"&qn_name="+HttpUtility.UrlEncode(qn_name ?? string.Empty).Replace("'", "%27")+"'";
                // Each row gets its own validator inside the row's naming container, so
                // txtQN_SEQUENCE resolves to that row's box. The validator allows only one or more
                // digits and is placed in the row's eighth cell.
                RegularExpressionValidator det = new System.Web.UI.WebControls.RegularExpressionValidator();
                det.ControlToValidate = "txtQN_SEQUENCE";
                det.Text = "*";
                det.ValidationExpression = "(\\d)+";
                det.ErrorMessage = "必须为数字!";
                ((TableRow)e.Item).Cells[7].Controls.Add(det);
			}
		}
        #endregion

		#region 新增问卷
		private void AdInfoAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            Response.Redirect("questionnaireInfo.aspx?type=add", false);
		}

        #endregion

        #region 全选
		/// <summary>
		/// Sets the IsSelected box in every row on the current grid page to match SelectAll.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach(DataGridItem dgi in grdQuestion.Items)
				{
					HtmlInputCheckBox chkItem = new HtmlInputCheckBox();
					chkItem = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
					chkItem.Checked = true;
				}
			}
			else
			{
				foreach(DataGridItem dgi in grdQuestion.Items)
				{
					HtmlInputCheckBox chkItem = new HtmlInputCheckBox();
					chkItem = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
					chkItem.Checked = false;
				}	
			}		

		}
        #endregion

        #region 批量删除
		/// <summary>
		/// Deletes each checked row by its data key and then rebinds. The message depends on
		/// result, which holds only the return value of the last delete performed. An exception
		/// from any row stops the loop and shows the failure alert.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int result = 0;
			
			try
			{
				foreach(DataGridItem dgi in grdQuestion.Items)
				{
					HtmlInputCheckBox chkItem = new HtmlInputCheckBox();
					int key = Convert.ToInt32(grdQuestion.DataKeys[dgi.ItemIndex]);
					chkItem = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
					if(chkItem.Checked)
					{
						result = dao_Qustion.DeleteTB_QUESTIONNAIRE(key.ToString());
					}
				}


				if(result >= 1)
				{
					lbMessage.Text = "<script language=javascript>alert('问卷信息删除成功！');</script>";
				}
				else
				{
					lbMessage.Text = "<script language=javascript>alert('问卷信息删除失败！');</script>";
				}
	
				BinderQustion();
                PageDataGrid();
			}
			catch(Exception)
			{
				lbMessage.Text = "<script language=javascript>alert('问卷信息删除失败！');</script>";
			}
            

		}
        #endregion

        #region 字段重新排序规则
		/// <summary>
		/// Saves each row's sequence box against that row's data key. Non-numeric text skips the
		/// row. A missing or empty box leaves _qn_seq at 0, so the saved sequence is 0; for
		/// example, an empty box stores 0 and "3" stores 3.
		/// </summary>
		private void sortQuestion_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            foreach (DataGridItem dgi in grdQuestion.Items)
            {

                string qn_id = grdQuestion.DataKeys[dgi.ItemIndex].ToString();
                //QN_SEQUENCE
                TextBox txtQN_SEQUENCE = (TextBox)dgi.FindControl("txtQN_SEQUENCE");
                int _qn_seq = 0;
                if (txtQN_SEQUENCE != null && txtQN_SEQUENCE.Text != "" && !int.TryParse(txtQN_SEQUENCE.Text, out _qn_seq))
                    continue;
                dao_Qustion.UpdateTB_QUESTIONNAIRE(_qn_seq, qn_id);
            }
            PageDataGrid();
		}
        #endregion

        #region 翻页事件
        /// <summary>
        /// Asks the data layer for one page: the pager's zero-based index plus one, so the first
        /// page is requested as 1. The total row count comes back through intCount.
        /// </summary>
        public void PageDataGrid()
        {
            int intCount = 0;
            System.Data.DataSet myDataSet = dao_Qustion.SelectByQN_ID(
                TPager1.PageSize,
                TPager1.CurrentPageIndex + 1,
                out intCount);
            System.Data.DataSet dsQuestion = dao_Qustion.GetAllTB_QUESTIONNAIRE();
            // The empty-list message is shown when nothing comes back or the page has no rows.
            if (myDataSet == null || myDataSet.Tables[0].Rows.Count == 0)
            {
                Msg.Visible = true;
            }
            else
            {
                Msg.Visible = false;
            }
            grdQuestion.DataSource = myDataSet;
            grdQuestion.DataBind();
            // A count of zero or less sets the pager total to 0.
            if (intCount > 0)
            {
                TPager1.RecordCount = intCount;
            }
            else
            {
                TPager1.RecordCount = 0;
            }
        }
        private void TPager1_PagerChanged_1(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }
        #endregion

		/// <summary>
		/// Protected, so the page markup can reach it. It passes the flag straight to the data
		/// layer and returns the result.
		/// </summary>
		protected string Checkqn_public(string Checkqn_public)
		{
			return dao_Qustion.CheckQN_PUBFLAG(Checkqn_public);
		}

    }

}

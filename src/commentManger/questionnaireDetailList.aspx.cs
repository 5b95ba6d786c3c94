/*
 * Lists the questions of one questionnaire in a paged grid and lets the user add, edit, renumber
 * and delete them. The first request stores the qn_id query value in Session["qn_id"], where
 * questionnaireDetailInfo reads it. Paging, sorting and deleting later rebind through
 * PageDataGrid, which rereads qn_id from the request. While binding, each row gets an edit link to
 * the detail page in update mode and a digits-only validator for its sequence box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.commentManger
{
	public class questionnaireDetailList : ParentPage
	{
	
		

		protected System.Data.DataSet ds = null;
		protected DataAccess.DAOWeb_TB_QUESTIONNAIRE dao_Qustion = new DataAccess.DAOWeb_TB_QUESTIONNAIRE();
		protected DataAccess.DAOWeb_TB_VOTE dao_vote = new DataAccess.DAOWeb_TB_VOTE();
		protected DataAccess.DAOWeb_TB_VOTELIST dao_voteList = new DataAccess.DAOWeb_TB_VOTELIST();
		protected DataAccess.DAOWeb_TB_Advposition dao_TB_Postion = new DataAccess.DAOWeb_TB_Advposition();
		protected DataAccess.DAOWeb_TB_Advposition daoWeb_tb_advpostion = new DataAccess.DAOWeb_TB_Advposition();
		protected string vt_qnId = null;
		protected DataCommon.DTOWeb_TB_VOTE dto_vote = new DataCommon.DTOWeb_TB_VOTE();
		protected string SkinPath
		{
			get
			{
				return this.Skin;
			}
			set
			{
				Skin = value;
			}
		}
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.Label lbMessage;
		protected System.Web.UI.WebControls.DataGrid grdVote;
		protected System.Web.UI.WebControls.ImageButton VoteAdd;
		protected System.Web.UI.WebControls.ImageButton sortVote;
		protected System.Web.UI.WebControls.ImageButton VoteDelete;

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
			this.VoteAdd.Click += new System.Web.UI.ImageClickEventHandler(this.VoteAdd_Click);
			this.sortVote.Click += new System.Web.UI.ImageClickEventHandler(this.sortVote_Click);
			this.VoteDelete.Click += new System.Web.UI.ImageClickEventHandler(this.VoteDelete_Click);
			this.grdVote.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdVote_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged_1);
			this.Load += new System.EventHandler(this.Page_Load);
			
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				// qn_id is required; a missing value makes ToString throw.
				vt_qnId = Request["qn_id"].ToString();
				Session["qn_id"]=vt_qnId;
				BinderVote();
				// PageDataGrid binds again with only the current page, replacing the full set
				// BinderVote just bound.
				PageDataGrid();


				VoteAdd.ImageUrl = "../"+this.SkinPath+"/images/new.gif";
				VoteDelete.ImageUrl = "../"+this.SkinPath+"/images/delete.gif";
				sortVote.ImageUrl = "../"+this.SkinPath+"/images/sort.gif";
				// del() runs in the browser first; a false return cancels the delete postback.
				VoteDelete.Attributes["onClick"] = "javascript:return del();";
			}

		}
		private void BinderVote()
		{
			ds = dao_vote.GetTB_VOTEByVT_QNID(vt_qnId);
			Common.DataBindDataGrid.BindDg(grdVote,ds);
			
		}
		public void PageDataGrid() 
		{
			// Reread from the request because page fields reset on every postback, so the query
			// string must still carry qn_id.
			vt_qnId = Request["qn_id"].ToString();
			// The pager's 0-based index becomes a 1-based page number; ds1 is unpaged and only
			// gives the pager its total, e.g. 12 questions give RecordCount 12.
			DataSet ds = dao_vote.SelectByVtid(this.TPager1.PageSize, this.TPager1.CurrentPageIndex+1, vt_qnId);
			DataSet ds1 = dao_vote.GetTB_VOTEByVT_QNID(vt_qnId);
			if (ds == null || ds.Tables[0].Rows.Count == 0)
			{
				this.Msg.Visible = true;
			}
			else
			{
				this.Msg.Visible = false;
			}
			this.grdVote.DataSource = ds ;
			this.grdVote.DataBind();
			if (ds1 != null && ds1.Tables[0].Rows.Count>0)
			{
				this.TPager1.RecordCount = ds1.Tables[0].Rows.Count;
			}
			else
			{
				this.TPager1.RecordCount = 0;
			}
		}
		
		private void AdInfoAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("questionnaireInfo.aspx?type=add",false);
			
		}
	
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sets or clears the IsSelected checkbox of each row on the current page; every row
			// template must contain that control.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem item in grdVote.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox box= new HtmlInputCheckBox();
					box = (HtmlInputCheckBox) item.FindControl("IsSelected");
					box.Checked = true;
				}
			}
			else
			{
				foreach(DataGridItem item in grdVote.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox box= new HtmlInputCheckBox();
					box = (HtmlInputCheckBox) item.FindControl("IsSelected");
					box.Checked = false;
				}
			}
		}
		
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{	
			
			int result=0;
			try
			{
				foreach(DataGridItem item in grdVote.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox box= new HtmlInputCheckBox();
					// Each checked row's DataKey names a questionnaire to delete; result keeps
					// only the last delete's outcome, so the success message depends on that one
					// call.
					int subID = Convert.ToInt32(grdVote.DataKeys[item.ItemIndex]);
					box = (HtmlInputCheckBox) item.FindControl("IsSelected");
					if(box.Checked)
					{
							result = dao_Qustion.DeleteTB_QUESTIONNAIRE(subID.ToString());
							}
						}
						PageDataGrid();
				
					if(result==1)
					{
						vt_qnId = Request["qn_id"].ToString();
						BinderVote();
						lbMessage.Text = "<script language=javascript>alert('问卷信息删除成功！');</script>";
					}
				
			}
			catch(Exception)
			{

				lbMessage.Text = "<script language=javascript>alert('问卷信息删除失败！');</script>";
			}
			
		}
	
		private void grdVote_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				DataRow row = ((DataRowView)e.Item.DataItem).Row;
				int vt_Id=0;
				if(!row.IsNull("VT_ID"))
				{
					vt_Id = Convert.ToInt32(row["VT_ID"]);
		
				}
				// VT_CONTENT becomes the name parameter; UrlEncode leaves apostrophes as they are,
				// which would end the single-quoted JavaScript string, so they become %27, e.g.
				// It's turns into It%27s.
				string vt_Content=row["VT_CONTENT"].ToString();

				
				System.Web.UI.HtmlControls.HtmlImage img = new System.Web.UI.HtmlControls.HtmlImage();
				img = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				img.Src = "../" + this.SkinPath + "/images/icon3.gif";
				img.Attributes["style"] = "cursor:hand";
				img.Attributes["title"] = "编辑问卷问题信息";
				img.Attributes["onclick"] = "javascript:window.location='questionnaireDetailInfo.aspx?VT_ID="+vt_Id+"&type=update&name="+HttpUtility.UrlEncode(vt_Content).Replace("'", "%27")+"'";

				// Added to the fifth cell, the validator targets the txtQN_SEQUENCE box in the
				// same row; RegularExpressionValidator must match the whole value, so only digits
				// pass, and an empty box is not checked.
				RegularExpressionValidator  validInt=new RegularExpressionValidator();
				validInt.ControlToValidate="txtQN_SEQUENCE";
				validInt.Text="必须为数字";
				validInt.ValidationExpression=@"(\d)+";
				validInt.ErrorMessage="必须为数字!";
				e.Item.Cells[4].Controls.Add(validInt);
				
					
				
				
					
			}
		}

		private void TPager1_PagerChanged_1(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		private void VoteAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The detail page takes the questionnaire id from Session["qn_id"], not from the
			// vt_qnId parameter.
			vt_qnId=Session["qn_id"].ToString();
			Response.Redirect("questionnaireDetailInfo.aspx?vt_qnId="+vt_qnId+"&type=add");
			
		}
	
		private void sortVote_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			foreach(DataGridItem item in grdVote.Items)
			{
				// Each row on the current page is saved with the sequence typed in its box, keyed
				// by the row's DataKey.
				string id =grdVote.DataKeys[item.ItemIndex].ToString();
				
				//get sequence object
				TextBox txt = new TextBox();
				txt = (TextBox)item.FindControl("txtQN_SEQUENCE");
				
				//get text value
				int sequence;
				// Example: an empty or missing box saves 0, 7 saves 7, and x1 fails TryParse, so
				// that row is left unchanged.
				if(txt != null && txt.Text != "")
				{
					if(!int.TryParse(txt.Text, out sequence))
						continue;
				}
				else
				{
					sequence = 0;
				}
				dao_vote.UpdateTB_VOTESEQUEST(sequence.ToString(),id);	
			}				
			// Rebinds so the list shows the order just stored.
			PageDataGrid();
			
			
		}
	
		
		
		private void VoteDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int result=0;
			try
			{
				foreach(DataGridItem item in grdVote.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox box= new HtmlInputCheckBox();
					// Each checked question is deleted, then its options; result sums the question
					// deletes, so success shows when the total reaches at least 1, and option
					// delete results are not counted.
					int vt_Id= Convert.ToInt32(grdVote.DataKeys[item.ItemIndex]);
					box = (HtmlInputCheckBox) item.FindControl("IsSelected");
					if(box.Checked)
					{
						result += dao_vote.DeleteTB_VOTE(vt_Id.ToString());
						dao_voteList.DeleteTB_VOTELISTByVT_ID(vt_Id.ToString());
					}
				}
				PageDataGrid();
				if(result >= 1)
					lbMessage.Text = "<script language=javascript>alert('问题信息删除成功！');</script>";
				else
					lbMessage.Text = "<script language=javascript>alert('问题信息删除失败！');</script>";
			}
			catch(Exception)
			{
				// An exception stops the loop; this handler does not undo deletions already made.
				lbMessage.Text = "<script language=javascript>alert('问卷信息删除失败！');</script>";
			}
		}
	
	}
}

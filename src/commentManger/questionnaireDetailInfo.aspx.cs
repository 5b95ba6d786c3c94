/*
 * Adds a new question with its options to a questionnaire, or edits an existing question and
 * appends options to it. The questionnaire id comes from Session["qn_id"], which the list page
 * sets. The type query value picks the mode: "update" loads the options for VT_ID into the grid
 * and shows Save, and anything else shows SaveList. Both save handlers read option texts from form
 * fields whose names are listed, comma-separated, in TextBox1. They skip the first three entries
 * and the last.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;



namespace Admin.commentManger
{
	public class questionnaireDetailInfo : ParentPage
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

		protected System.Web.UI.WebControls.Label Messages;
		protected System.Web.UI.HtmlControls.HtmlInputText txtQN_NAME;
		protected System.Web.UI.HtmlControls.HtmlInputText txtQN_SEQUENCE;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.DataGrid grdVoteList;
		protected System.Web.UI.HtmlControls.HtmlTableRow tr2;
		protected System.Web.UI.HtmlControls.HtmlTableRow tr1;
		protected System.Web.UI.WebControls.Button SaveList;

		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.HtmlControls.HtmlInputText txtVT_SEQUENCE;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		

		protected int counts = 1;
		protected System.Data.DataSet ds = null;
		protected DataAccess.DAOWeb_TB_VOTELIST dao_voteList = new DataAccess.DAOWeb_TB_VOTELIST();
		protected DataCommon.DTOWeb_TB_VOTE dtoWeb_TB_VOTE = new DataCommon.DTOWeb_TB_VOTE();
		/// <summary>
		/// Page fields start fresh on every request, so qn_id is read from session in each
		/// Page_Load and handlers reread VT_ID from the request instead of relying on vtId.
		/// </summary>
		protected string qn_id = null;
		protected int vtId = 0;
		protected string type = null;
		protected string name = null;
		protected DataCommon.DTOWeb_TB_VOTELIST dto_voteList = new DataCommon.DTOWeb_TB_VOTELIST();
		protected int lastCount =0;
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
		protected System.Web.UI.WebControls.Label lbShowMessage;
		protected System.Web.UI.WebControls.Button Save;
		protected System.Web.UI.WebControls.Label lbList;
		protected System.Web.UI.HtmlControls.HtmlInputButton Back;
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
			this.grdVoteList.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.grdVoteList_CancelCommand);
			this.grdVoteList.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.grdVoteList_EditCommand);
			this.grdVoteList.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.grdVoteList_DeleteCommand);
			this.grdVoteList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdVoteList_ItemDataBound);
			this.grdVoteList.SelectedIndexChanged += new System.EventHandler(this.grdVoteList_SelectedIndexChanged);
			this.Save.Click += new System.EventHandler(this.Save_Click);
			this.SaveList.Click += new System.EventHandler(this.SaveList_Click);
			this.Back.ServerClick += new System.EventHandler(this.Back_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
			
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on postbacks too, so the save and Back handlers have qn_id; a missing session
			// entry throws here.
			qn_id = Session["qn_id"].ToString();
			if(!this.Page.IsPostBack)
			{

				// type is required on the first request; without it ToString throws.
				type = Request["type"].ToString();
	
				if(type=="update")
				{
					// The button first calls the client validate() function; a false return stops
					// the postback.
					Save.Attributes.Add("onClick","return validate();");
					vtId = Convert.ToInt32(Request["VT_ID"].ToString());
					name = Request["name"].ToString();
					txtQN_NAME.Value = name;
					BinderVoteList();
					SaveList.Visible = false;
									
				}
				else
				{
					SaveList.Attributes.Add("onClick","return validate();");
					Save.Visible = false;
					
				}
				
			}
			
			
		}
		
		/// <summary>
		/// Rereads VT_ID because this runs from postback handlers, where vtId is back to 0; with no
		/// options the grid is not rebound and a message is shown, otherwise lastCount records the
		/// option count.
		/// </summary>
		private void BinderVoteList()
		{
			vtId = Convert.ToInt32(Request["VT_ID"].ToString());
	
			ds = dao_voteList.GetTB_VOTELISTByVT_ID(vtId);
			if(ds.Tables[0].Rows.Count>0)
			{
				Common.DataBindDataGrid.BindDg(grdVoteList,ds);
				lastCount = ds.Tables[0].Rows.Count;
			}
			else
				lbShowMessage.Text="没有选项信息！";
		}
		
		private void grdVoteList_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}

		private void grdVoteList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				
				// The third cell must hold the delete LinkButton as its first control; declining
				// the confirm dialog cancels the postback.
				TableCell cell = e.Item.Cells[2];   
				LinkButton button = (LinkButton)cell.Controls[0]; 
				button.Attributes.Add("onclick", "return confirm('您确认删除此条信息吗？');");
				button.Text ="删除";
	

			}
		
		}
		private void SaveList_Click(object sender, System.EventArgs e)
		{
			int result=0;
			string name=null;
			string texts=TextBox1.Text;
			// Example: "a,b,c,opt1,opt2," splits into six entries, so indexes 3 and 4 are read as
			// Request["opt1"] and Request["opt2"]; four or fewer entries leave no option names and
			// the question is refused.
			string[] texts2=texts.Split(Convert.ToChar(","));
			if(texts2.Length>4)
			{
				dtoWeb_TB_VOTE.VT_QNID=Convert.ToInt32(qn_id);
				dtoWeb_TB_VOTE.SEQUENCE=Convert.ToInt32(txtVT_SEQUENCE.Value.Trim());
				dtoWeb_TB_VOTE.CONTENT=txtQN_NAME.Value.Trim();
				try
				{
					// The insert result is used as the new question's VT_ID, so it must be at
					// least 1 before options are written.
					result = dao_voteList.InsertTB_VOTE(dtoWeb_TB_VOTE);
					if(result>=1)
					{
						dto_voteList.VT_ID=result;
						dto_voteList.SEQUENCE=0;
						// Every option gets SEQUENCE 0, and each insert overwrites result, so only
						// the last option's insert decides whether the page redirects.
						for(int i=3;i<texts2.Length-1;i++)
						{
							string key=texts2[i].ToString();
							name=Request[key].ToString();
							dto_voteList.LISTCONTENT=name;
							result = dao_voteList.InsertTB_VOTELIST(dto_voteList);
						}
						try
						{
							if(result == 1)
							{
								// Passing false lets the response finish without the
								// ThreadAbortException that ending it would raise inside this try.
								Response.Redirect("questionnaireDetailList.aspx?qn_id="+qn_id,false);
							}
							else
								this.Messages.Text = "<script>alert('添加选项信息失败!');</script>";
						}
						catch(Exception ex)
						{
							this.Messages.Text = "<script>alert('添加选项信息失败!"+ex.Message+"');</script>";
						}
					}
					else
						this.Messages.Text = "<script>alert('添加信息失败!');</script>";
				}
				catch(Exception exp)
				{
					this.Messages.Text = "<script>alert('添加信息失败!"+exp.Message+"');</script>";
				}

			}
			else
				this.Messages.Text = "<script>alert('请你选择增加新项!');</script>";
		}

		private void grdVoteList_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
			try
			{
				
				
				int result =0;
				string vtId= null;
				// The key comes from the grid's DataKeys for the clicked row; the grid is rebound
				// whether or not the delete reports exactly one row.
				vtId=grdVoteList.DataKeys[e.Item.ItemIndex].ToString();
				result=dao_voteList.DeleteTB_VOTELIST(vtId);
				if(result==1)
				{
					BinderVoteList();
				}
				else
				{
					this.Messages.Text = "<script>alert('删除选项信息失败!');</script>";
					BinderVoteList();
				}
				
				
			}
			catch (Exception ex)
			{
				this.Messages.Text = "<script>alert('删除选项信息失败!"+ex.Message+"');</script>";
			}
		}
		private void Save_Click(object sender, System.EventArgs e)
		{
			// Runs only when every validator on the page passed.
			if(this.Page.IsValid)
			{
				int result =0;
				string name =null;
				string texts=TextBox1.Text;
				string[]list= texts.Split(Convert.ToChar(","));
				// Uses the same name list as SaveList_Click: new options are appended to the
				// existing question, and options already in the grid are left as they are.
				for(int i=3;i<list.Length-1;i++)
				{
					string key=list[i].ToString();
					name=Request[key].ToString();
					vtId= Convert.ToInt32(Request["VT_ID"].ToString());
					dto_voteList.VT_ID=vtId;
					dto_voteList.LISTCONTENT=name;
					dto_voteList.SEQUENCE=0;
					dao_voteList.InsertTB_VOTELIST(dto_voteList);

				}

				vtId = Convert.ToInt32(Request["VT_ID"].ToString());
				DataAccess.DAOWeb_TB_VOTE dao_vote = new DataAccess.DAOWeb_TB_VOTE();
				// Sequence and content are passed as trimmed text; only a result of 1 refreshes
				// the option grid.
				result=dao_vote.UpdateTB_VOTE(txtVT_SEQUENCE.Value.Trim(),txtQN_NAME.Value.Trim(),vtId.ToString());
				try
				{
					if(result == 1)
					{
						BinderVoteList();
					}
					else
						this.Messages.Text = "<script>alert('修改问卷信息失败!');</script>";
				}
				catch(Exception ex)
				{

					this.Messages.Text = "<script>alert('修改问卷信息失败!<br>"+ex.Message+"');</script>";

				}
			
			}
			
		}

		private void grdVoteList_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// EditItemIndex takes effect only after rebinding, so edit and cancel both reload the
			// options; -1 leaves no row in edit mode.
			grdVoteList.EditItemIndex = e.Item.ItemIndex;
			BinderVoteList();
		}

		private void grdVoteList_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			grdVoteList.EditItemIndex = -1;
			BinderVoteList();
		}

		private void grdVoteList_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void Back_ServerClick(object sender, System.EventArgs e)
		{
			// Returns to the list for the questionnaire held in session.
			Response.Redirect("questionnaireDetailList.aspx?qn_id="+qn_id,false);
		}
	}
}

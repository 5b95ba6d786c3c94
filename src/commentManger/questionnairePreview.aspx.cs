/*
 * Lets a user answer a questionnaire. Each question row gets a radio list of its options, and the
 * Add button stores one vote detail for each answered question, then opens the result page. QN_ID
 * and qn_name are read from the query string on each handler. Whether one IP address may vote more
 * than once is decided per questionnaire; when it may not, an earlier vote from the same address
 * hides the Add button and shows a message instead.
 */
using System.Data;
using Common;
using Beyondbit.CService.WebControls;
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using Admin;
using DataAccess;
using DataCommon;
using System.Web.UI.HtmlControls;

namespace Admin.commentManger
{
	/// <summary>
	/// questionnairePreview 的摘要说明。
	/// </summary>
	public class questionnairePreview : ParentPage
	{
		protected System.Web.UI.WebControls.Label lbQnName;
		protected System.Web.UI.WebControls.DataGrid grdQuestion;
		protected System.Data.DataSet ds = null; 
		protected string qn_Id = null; 
		protected string qn_Name = null;
		/// <summary>
		/// Holds the message from the data layer; a non-empty value means voting is closed for this
		/// visitor.
		/// </summary>
		protected string messagesInfo=null;		
		protected int counts = 1;
		protected string exists=null;
		protected string vt_qnid=null;
        protected string vt_Id = null;
		protected string vt_ListId = null;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.HtmlControls.HtmlInputButton Look;
		protected System.Web.UI.WebControls.Label Messages;
		protected System.Web.UI.HtmlControls.HtmlInputButton Back;
		protected System.Web.UI.WebControls.Label VoteMessages;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtnAdd;
		protected DataAccess.DAOWeb_TB_VOTE dao_vote = new DataAccess.DAOWeb_TB_VOTE();
		/// <summary>
		/// One DTO is reused for every inserted answer, and its fields are overwritten for each
		/// row.
		/// </summary>
		protected DataCommon.DTOWeb_TB_VOTEDETAIL dto_votedetail = new DataCommon.DTOWeb_TB_VOTEDETAIL();
		protected DataCommon.DTOWeb_TB_QUESTIONNAIRE dto_question = new DataCommon.DTOWeb_TB_QUESTIONNAIRE();
		protected DataAccess.DAOWeb_TB_VOTEDETAIL dao_votedetail = new DataAccess.DAOWeb_TB_VOTEDETAIL();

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

		#region 预览页面加载
		/// <summary>
		/// The inner radio lists are bound only on the first load. On postback they come back from
		/// view state, which is how BtnAdd_ServerClick can read their SelectedValue.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(this.Page.IsPostBack==false)
			{
				this.lbQnName.Text=Server.HtmlEncode(Request["qn_name"].ToString());
				vt_qnid=Request["QN_ID"].ToString();
                this.BinderVote();
				DAOWeb_TB_VOTELIST dao_votelist = new DAOWeb_TB_VOTELIST();
				for (int rIndex=0;rIndex<grdQuestion.Items.Count;rIndex++)
				{
					System.Web.UI.WebControls.RadioButtonList rblVT_LISTCONTENT = grdQuestion.Items[rIndex].Cells[0].FindControl("rblVT_LISTCONTENT") as System.Web.UI.WebControls.RadioButtonList;
					if(rblVT_LISTCONTENT!=null)
					{
						Label lbVt_Id = grdQuestion.Items[rIndex].Cells[0].FindControl("lbVt_Id") as Label;
						// The question id is read from a label in the row and must parse as an
						// integer.
						rblVT_LISTCONTENT.DataSource = dao_votelist.GetTB_VOTELIST_IDByVT_ID(Convert.ToInt32(lbVt_Id.Text));
						rblVT_LISTCONTENT.DataTextField = "VT_LISTCONTENT";
						rblVT_LISTCONTENT.DataValueField = "VT_LISTID";
						rblVT_LISTCONTENT.DataBind();
					}
				}
			}

		}
		#endregion

		#region 绑定投票项
		private void BinderVote()
		{
			this.ds = dao_vote.GetVote_QUESTIONNAIREBy_QnId(this.vt_qnid);
			DataBindDataGrid.BindDg(grdQuestion, this.ds);
			// If the data layer reports existing vote details, the Add button is hidden before any
			// vote is made.
			this.messagesInfo=this.dao_votedetail.ExistsVoteDetail(this.vt_qnid);
			if(this.messagesInfo != "")
			{
				this.VoteMessages.Text = this.messagesInfo;
				this.BtnAdd.Visible = false;
			}
		}
		#endregion

		#region Initializecomponent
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
			this.BtnAdd.ServerClick += new System.EventHandler(this.BtnAdd_ServerClick);
			this.Look.ServerClick += new System.EventHandler(this.Look_ServerClick);
			this.Back.ServerClick += new System.EventHandler(this.Back_ServerClick);
			this.grdQuestion.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdQuestion_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void grdQuestion_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}
		#region 查看当前结果
		/// <summary>
		/// 查看当前问卷结果
		/// </summary>
		private void Look_ServerClick(object sender, System.EventArgs e)
		{
			qn_Name = Request["qn_name"].ToString();
			qn_Id = Request["QN_ID"].ToString();
			// Passing false to Redirect lets the request finish normally instead of aborting the
			// thread.
			Response.Redirect("questionnaireResult.aspx?QN_ID="+qn_Id+"&qn_name="+Server.UrlEncode(qn_Name),false);
		}
		#endregion

		#region	返回问卷列表
		private void Back_ServerClick(object sender, System.EventArgs e)
		{
			Response.Redirect("questionnaireList.aspx",false);
		}
		#endregion

		#region 投票
		private void BtnAdd_ServerClick(object sender, System.EventArgs e)
		{
			this.vt_qnid=Request["QN_ID"].ToString();
				// A return value of 0 means this questionnaire accepts repeat votes from the same
				// IP address; any other value takes the checked branch below.
				int existsip=Common.ExecuteScalar.ExistsIpPublic(vt_qnid);//判断该问卷是否允许相同Ip地址进行多次投票
				int result;	
				if(existsip == 0)//允许相同Ip地址进行重复投票
				{
					// result keeps only the return value of the last insert. If no question is
					// answered it stays 0 and the failure alert is shown.
					result = 0;
					
					foreach(DataGridItem dgi in grdQuestion.Items)
					{
						System.Web.UI.WebControls.RadioButtonList rblVT_LISTCONTENT = dgi.FindControl ("rblVT_LISTCONTENT") as System.Web.UI.WebControls.RadioButtonList;
						if (rblVT_LISTCONTENT != null)
						{
							this.vt_ListId=rblVT_LISTCONTENT.SelectedValue;
							// An empty SelectedValue means the question was left unanswered, so no
							// row is written for it.
							if(this.vt_ListId != "")
							{
								Label lbVt_Id = dgi.FindControl("lbVt_Id") as Label;
								this.vt_Id = lbVt_Id.Text;
								this.dto_votedetail.VD_EPID="";
								this.dto_votedetail.VT_ID=lbVt_Id.Text;
								this.dto_votedetail.VT_LISTID=this.vt_ListId;
								// The visitor's address is stored with each answer, and ExistsIp
								// later checks it.
								this.dto_votedetail.VD_IP=Request.UserHostAddress;
								this.dto_votedetail.VD_TIME=System.DateTime.Now;
								result = dao_votedetail.InsertTB_VOTEDETAIL(dto_votedetail);
							}
						}


					}
					try
					{
						if(result==1)
						{
							qn_Name = Request["qn_name"].ToString();
							qn_Id = Request["QN_ID"].ToString();
							Response.Redirect("questionnaireResult.aspx?QN_ID="+qn_Id+"&qn_name="+Server.UrlEncode(qn_Name),false);
						}
						else
						{
							this.Messages.Text="<script>alert('投票失败!请查看是否有选项没有选择');</script>";
						}
					}
					catch(Exception exc)
					{
						this.Messages.Text="<script>alert('投票失败!<br>"+exc.Message+"');</script>";
					}
				}
				else
				{
					// A non-empty message means this address has already voted. The Add button is
					// then hidden and nothing is stored.
					this.messagesInfo=Common.ExecuteScalar.ExistsIp(vt_qnid,this.Request.UserHostAddress);

					if(this.messagesInfo != "")
					{
						this.VoteMessages.Text = this.messagesInfo;
						this.BtnAdd.Visible = false;
					}
					else
					{
						result = 0;
						
						foreach(DataGridItem dgi in grdQuestion.Items)
						{
							System.Web.UI.WebControls.RadioButtonList rblVT_LISTCONTENT = dgi.FindControl ("rblVT_LISTCONTENT") as System.Web.UI.WebControls.RadioButtonList;
							if ( rblVT_LISTCONTENT != null)
							{
								this.vt_ListId=rblVT_LISTCONTENT.SelectedValue;
								if(this.vt_ListId != "")
								{
									Label lbVt_Id = dgi.FindControl("lbVt_Id") as Label;
									this.vt_Id = lbVt_Id.Text;
									this.dto_votedetail.VD_EPID="";
									this.dto_votedetail.VT_ID=lbVt_Id.Text;
									this.dto_votedetail.VT_LISTID=this.vt_ListId;
									this.dto_votedetail.VD_IP=Request.UserHostAddress;
									this.dto_votedetail.VD_TIME=System.DateTime.Now;
									result = dao_votedetail.InsertTB_VOTEDETAIL(dto_votedetail);
								}

							}

						}
						try
						{
							if(result==1)
							{
								qn_Name = Request["qn_name"].ToString();
								qn_Id = Request["QN_ID"].ToString();
								Response.Redirect("questionnaireResult.aspx?QN_ID="+qn_Id+"&qn_name="+Server.UrlEncode(qn_Name),false);
							}
							else
							{
								this.Messages.Text="<script>alert('投票失败!请查看是否有选项没有选择');</script>";
							}
						}
						catch(Exception exc)
						{
							this.Messages.Text="<script>alert('投票失败!<br>"+exc.Message+"');</script>";
						}
					}
				}
		}
		#endregion
	}
}

	/*
	 * A user control that shows the current questionnaire as a grid of questions, each with a
	 * radio list of options, and records one vote-detail row per answered question. On the first
	 * request BindQuestionnaire loads the questionnaire, stores its ID in ViewState, the static
	 * fields and Session, and fills the radio lists. The image button's click handler reads that
	 * ViewState ID, may check the client's IP, inserts the answers and opens VoteMessage.aspx,
	 * which reads the Session values.
	 */
	namespace Admin.test
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DataAccess;
	using DataCommon;
	using Common;
	/// <summary>
	///		Vote 的摘要说明。
	/// </summary>
	public class Vote : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid grdQuestion;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;

		/// <summary>
		/// This field is static, so one value is shared by every instance of the control in the
		/// application. QNID and QNNAME expose these values.
		/// </summary>
		public static string qnid = "";
		public static string qnname = "";
		private DAOWeb_TB_VOTE daotbvote = new DAOWeb_TB_VOTE();
		private DAOWeb_TB_VOTELIST daotbvotelist = new DAOWeb_TB_VOTELIST();
		private DAOWeb_TB_VOTEDETAIL daotbvotedetail = new DAOWeb_TB_VOTEDETAIL();

		private DataCommon.DTOWeb_TB_VOTEDETAIL dto_votedetail = new DataCommon.DTOWeb_TB_VOTEDETAIL();


		
		private DAOWeb_TB_QUESTIONNAIRE daotbquestionnaire = new DAOWeb_TB_QUESTIONNAIRE();

		protected System.Web.UI.WebControls.Image Image1;
		private DAOWeb_TB_VOTELIST dao_voteList = new DAOWeb_TB_VOTELIST();
		/// <summary>
		/// Read from the HtmlWebRootUrl app setting when the control is constructed; a missing key
		/// throws here.
		/// </summary>
		public string RootUrl = System.Configuration.ConfigurationSettings.AppSettings["HtmlWebRootUrl"].ToString();
		#region Web 窗体设计器生成的代码
		public string QNID
		{
			get{return qnid;}
		}
		public string QNNAME
		{
			get{return qnname;}
		}
		public string vt_ListId;
		public string vt_Id;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
				BindQuestionnaire();		
		}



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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//-----------投票-------------
		public void BindQuestionnaire()
		{
			// Only the first returned row is used as the current questionnaire. With no rows the
			// vote button and image are hidden, so no click can reach the handler without a
			// ViewState ID.
			DataSet qnInfo = daotbquestionnaire.GetQnInfowithlhj();
			if(qnInfo.Tables[0].Rows.Count!=0)
			{
				ViewState["qn_id"]=qnInfo.Tables[0].Rows[0]["qn_id"].ToString();			
				qnid = ViewState["qn_id"].ToString();
				qnname = qnInfo.Tables[0].Rows[0]["qn_name"].ToString();
				this.Session["qn_name"] = qnInfo.Tables[0].Rows[0]["qn_name"].ToString();
				this.Session["qn_id"] = qnid;
				DataSet ds=daotbvote.GetVote_QUESTIONNAIREBy_QnId(ViewState["qn_id"].ToString());
				grdQuestion.DataSource=ds;
				grdQuestion.DataBind();
				// Each grid row carries the question ID in lbVt_Id. Its options are loaded by that
				// ID and added as items whose value is VT_LISTID.
				for(int i=0;i<grdQuestion.Items.Count;i++)
				{
					RadioButtonList rblVT_LISTCONTENT = ((TableRow)grdQuestion.Items[i]).Cells[0].FindControl("rblVT_LISTCONTENT") as RadioButtonList;
					if(rblVT_LISTCONTENT!=null)
					{
						Label lbVt_Id = ((TableRow)grdQuestion.Items[i]).Cells[0].FindControl("lbVt_Id") as Label;
						DataSet _ds = dao_voteList.GetTB_VOTELIST_IDByVT_ID(Convert.ToInt32(lbVt_Id.Text));
						for(int j=0;j<= _ds.Tables[0].Rows.Count-1;j++)
						{
							ListItem item = new ListItem();
							item.Value=_ds.Tables[0].Rows[j]["VT_LISTID"].ToString();
							item.Text=Common.PublicMethod.getStr(_ds.Tables[0].Rows[j]["VT_LISTCONTENT"].ToString(),20);
							rblVT_LISTCONTENT.Items.Add(item);
						}
						// Preselecting the first option means every question has an answer unless
						// its list is empty.
						rblVT_LISTCONTENT.SelectedIndex=0;
					}
				}
			}			
			else
			{
				ImageButton1.Visible=false;
				Image1.Visible=false;
			}
		}
		//-----------投票-----------

		//-----------投票-------------
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{

			// BindQuestionnaire sets this on the first request, and ViewState carries it across
			// the postback.
			string qnId = this.ViewState["qn_id"].ToString();
			int ExitIp=Common.ExecuteScalar.ExistsIpPublic(qnId);

			// When ExistsIpPublic returns 0, the per-IP lookup is skipped and the vote is recorded
			// directly. Any other value sends the vote through ExistsIp first.
			if(ExitIp==0)	//如果是无效的ip,就不查询数据库,直接投票
			{
				int iTemp = 0;
				foreach(DataGridItem dgi in this.grdQuestion.Items)
				{

					RadioButtonList rblVT_LISTCONTENT = dgi.FindControl("rblVT_LISTCONTENT") as RadioButtonList;
					if(rblVT_LISTCONTENT!=null)
					{
						vt_ListId=rblVT_LISTCONTENT.SelectedValue;
						if(vt_ListId!="")
						{
							Label lbVt_Id = dgi.FindControl("lbVt_Id") as Label;
							vt_Id = lbVt_Id.Text;
							// One DTO is reused for all rows, and each insert writes the fields
							// just set.
							dto_votedetail.VD_EPID="";
							dto_votedetail.VT_ID=lbVt_Id.Text;
							dto_votedetail.VT_LISTID=vt_ListId;
							dto_votedetail.VD_IP=Request.UserHostAddress;
							dto_votedetail.VD_TIME=DateTime.Now;
							// iTemp keeps only the last insert's result, so the popup depends on
							// the final answered question.
							iTemp=daotbvotedetail.InsertTB_VOTEDETAIL(dto_votedetail);
						}
					}
				}
				try
				{
					if(iTemp==1)
						this.Page.RegisterStartupScript("ex", "<script>window.open('../test/VoteMessage.aspx','','width=600,height=300');</script>");
				}
				catch(System.Exception errowStr)
				{
					string errowInfo = errowStr.Message;
				}
			}
			else
			{
			// A non-empty message from ExistsIp is shown as an alert, and nothing is inserted.
			string messIpce = Common.ExecuteScalar.ExistsIp(qnId,Request.UserHostAddress);
				if(messIpce!="")
					Response.Write("<script language=javascript>alert('"+messIpce+"')</script>");
				else
				{
					int iTemp = 0;
				foreach(DataGridItem dgi in this.grdQuestion.Items)
				{

					RadioButtonList rblVT_LISTCONTENT = dgi.FindControl("rblVT_LISTCONTENT") as RadioButtonList;
					if(rblVT_LISTCONTENT!=null)
					{
						vt_ListId=rblVT_LISTCONTENT.SelectedValue;
						if(vt_ListId!="")
						{
							Label lbVt_Id = dgi.FindControl("lbVt_Id") as Label;
							vt_Id = lbVt_Id.Text;

							dto_votedetail.VD_EPID="";
							dto_votedetail.VT_ID=lbVt_Id.Text;
							dto_votedetail.VT_LISTID=vt_ListId;
							dto_votedetail.VD_IP=Request.UserHostAddress;

							dto_votedetail.VD_TIME=DateTime.Now;
							iTemp=daotbvotedetail.InsertTB_VOTEDETAIL(dto_votedetail);
						}
					}
				}
					try
					{
						if(iTemp==1)
							this.Page.RegisterStartupScript("ex", "<script>window.open('../test/VoteMessage.aspx','','width=600,height=300');</script>");
					}
					catch(System.Exception errowStr)
					{
						string errowInfo = errowStr.Message;
					}
				}
			}

		}
	}
}

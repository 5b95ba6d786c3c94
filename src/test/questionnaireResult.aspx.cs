/*
 * Shows the results of one questionnaire as a grid of its questions, each with a nested grid of
 * answer options. On the first request Page_Load reads qn_name and QN_ID from the request and
 * binds the question grid through BinderVote. It then fills each row's inner grid with the options
 * for that row's question ID.
 */
namespace Admin.test
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DataAccess;
	using DataCommon;

	/// <summary>
	///		questionnaireResult 的摘要说明。
	/// </summary>
	public class questionnaireResult : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lbQnName;
		protected System.Web.UI.WebControls.DataGrid grdQuestion;
		protected System.Web.UI.WebControls.Button Button5;
		
		protected System.Data.DataSet ds = null;
		protected string qn_Id = null;
		protected string qn_Name = null;
		protected int counts = 1;
		protected int second = 1;
		protected string vt_qnid = null;
		protected DAOWeb_TB_VOTE dao_vote=new DAOWeb_TB_VOTE();
		protected DAOWeb_TB_VOTEDETAIL dao_votedetil=new DAOWeb_TB_VOTEDETAIL();
		
		private void Page_Load(object sender, System.EventArgs e)		
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				// Both values are read through Request's combined collections, so a missing one
				// throws on ToString. The name is HTML-encoded before it is displayed.
				lbQnName.Text = HttpUtility.HtmlEncode(Request["qn_name"].ToString());
				// vt_qnid must be set before BinderVote runs, because that method queries by it.
				vt_qnid = Request["QN_ID"].ToString();
				BinderVote();
				DAOWeb_TB_VOTELIST daovotelist =new DAOWeb_TB_VOTELIST();
				for(int i=0;i<grdQuestion.Items.Count;i++)
				{
					DataGrid grdVoteList = ((TableRow)grdQuestion.Items[i]).Cells[0].FindControl("grdVoteList") as DataGrid;
					if(grdVoteList!=null)
					{
						Label lbVt_Id = ((TableRow)grdQuestion.Items[i]).Cells[0].FindControl("lbVt_Id") as Label;
						// The question ID text is converted with Convert.ToInt32, which throws if
						// the label text is not numeric.
						grdVoteList.DataSource = daovotelist.GetTB_VOTELIST_IDByVT_ID(Convert.ToInt32(lbVt_Id.Text));
						grdVoteList.DataBind();
					}
				}
			}
		}
		/// <summary>
		/// Returns the string from DAOWeb_TB_VOTEDETAIL.GetVT_LISTCOUNT for the given option value.
		/// </summary>
		protected string GetVoteListCount(string vt_ListCount)
		{
			vt_ListCount=dao_votedetil.GetVT_LISTCOUNT(vt_ListCount);
			return vt_ListCount;
		}
		protected string GetVoteListCount(double count, double vt_ListCount)
		{
			string vt_ListCountxs =dao_votedetil.GetVT_LISTCOUNT(count, vt_ListCount);
			return vt_ListCountxs;
		}
		/// <summary>
		/// Identical to the two-argument GetVoteListCount: both return GetVT_LISTCOUNT(count,
		/// vt_ListCount) unchanged.
		/// </summary>
		protected string GetVoteListCountPic(double count, double vt_ListCount)
		{
			string vt_ListCountxs =dao_votedetil.GetVT_LISTCOUNT(count, vt_ListCount);
			return vt_ListCountxs;
		}
		/// <summary>
		/// 绑定问题问卷
		/// </summary>
		private void BinderVote()
		{
			ds=dao_vote.GetTB_VOTEByVT_QNID(vt_qnid);
			Common.DataBindDataGrid.BindDg(this.grdQuestion,ds);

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
			this.grdQuestion.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdQuestion_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void grdQuestion_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}
	}
}

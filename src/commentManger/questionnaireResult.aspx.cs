/*
 * Shows the vote results of a questionnaire. The outer grid lists its questions, and each row's
 * inner grid lists that question's options. The protected helper methods ask the vote-detail data
 * layer for counts and formatted values, and the page markup can reach them.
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

namespace Admin.commentManger
{
	/// <summary>
	/// questionnaireResult 的摘要说明。
	/// 问卷结果页
	/// </summary>
	public class questionnaireResult : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lbQnName;
		protected System.Web.UI.WebControls.DataGrid grdQuestion;
		protected System.Data.DataSet ds = null; 
		protected string qn_Id = null; 
		protected string qn_Name = null;		
		protected int counts = 1;
		protected int second = 1;
		protected string vt_qnid=null;
		protected DataAccess.DAOWeb_TB_VOTE dao_vote = new DataAccess.DAOWeb_TB_VOTE();
		protected DataAccess.DAOWeb_TB_VOTEDETAIL dao_votedetil = new DataAccess.DAOWeb_TB_VOTEDETAIL();
		protected System.Web.UI.WebControls.Button Button5;

		#region 问卷结果页面加载
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(this.Page.IsPostBack==false)
			{
				// qn_name is HTML-encoded before display because it comes straight from the query
				// string.
				this.lbQnName.Text=Server.HtmlEncode(Request["qn_name"].ToString());
			    vt_qnid=Request["QN_ID"].ToString();
                this.BinderVote();
				DAOWeb_TB_VOTELIST dao_votelist = new DAOWeb_TB_VOTELIST();
				for (int rIndex=0;rIndex<grdQuestion.Items.Count;rIndex++)
				{
					// Each question row's inner grid is filled with that question's options,
					// looked up by the id in the row's label.
					System.Web.UI.WebControls.DataGrid grdVoteList = grdQuestion.Items[rIndex].Cells[0].FindControl("grdVoteList") as System.Web.UI.WebControls.DataGrid;
					if(grdVoteList!=null)
					{
						Label lbVt_Id = grdQuestion.Items[rIndex].Cells[0].FindControl("lbVt_Id") as Label;
						grdVoteList.DataSource = dao_votelist.GetTB_VOTELIST_IDByVT_ID(Convert.ToInt32(lbVt_Id.Text));
						grdVoteList.DataBind();
					}
				}
			}
		}
		#endregion

		#region 得到投票结果的选项数
		/// <summary>
		/// 得到投票结果的选项数
		/// </summary>
		protected string GetVoteListCount(string vt_ListCount)
		{
			 // Replaces the incoming option id with the vote count the data layer returns as text.
			 vt_ListCount=dao_votedetil.GetVT_LISTCOUNT(vt_ListCount);
			return vt_ListCount;
		}

		#endregion

		#region 计算百分比
		/// <summary>
		/// Formats count against vt_ListCount as a percentage string; all of the arithmetic happens
		/// in the data layer.
		/// </summary>
		protected string GetVoteListCount(double count,double vt_ListCount)
		{
			string bfb=dao_votedetil.GetVT_LISTCOUNT(count,vt_ListCount);
			return bfb;
		}
		#endregion

		#region 计算的投票数转换成80宽度进度条
		/// <summary>
		/// 计算的投票数转换成80宽度进度条
		/// </summary>
		protected string GetVoteListCountPic(double count,double vt_ListCount)
		{
			// Makes the same data-layer call as the two-argument GetVoteListCount, so it returns
			// the same string.
			string tp=dao_votedetil.GetVT_LISTCOUNT(count,vt_ListCount);
			return tp;
		}
		#endregion

		#region 绑定投票项
		private void BinderVote()
		{
			this.ds = dao_vote.GetTB_VOTEByVT_QNID(this.vt_qnid);
			DataBindDataGrid.BindDg(grdQuestion, this.ds);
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
			this.grdQuestion.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdQuestion_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 数据绑定事件
		private void grdQuestion_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}
		#endregion

	}
}

/*
 * Lists public information requests that match filter values arriving in the query string. On the
 * first load, Page_Load copies those values into Session, picks one of two alternating sets of
 * grid columns according to isperson, and calls BindData. Later page changes from TPager1 call
 * BindData again, and it reads the filters back from Session, so paging keeps the original search.
 * BindData binds the requested page, shortens two long text columns through PreprocessDataSet and
 * gives the pager the total match count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Admin.InfoOpen
{
	/// <summary>
	/// PublicApplyList 的摘要说明。
	/// </summary>
	public class PublicApplyList : ParentPage
	{
        private DataAccess.DAOWeb_PublicApply daoPublicApply = new DataAccess.DAOWeb_PublicApply();
		#region 页面控件定义
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		#endregion

		#region 属性定义
		protected string SkinPath { get { return this.Skin; } set { this.Skin = value; } }
		#endregion

        public head Head1;
        
        #region 页面加载

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			try
			{
				if(!this.IsPostBack)
				{
					// BindData reads the filters only from Session, so these assignments must come
					// before it. A missing query value stores null, which BindData turns into an
					// empty string.
					Session["ci_name"] = Request.QueryString["ci_name"];
					Session["co_name"] = Request.QueryString["co_name"];
					Session["beginTime"] = Request.QueryString["StartDateTime"];
					Session["endTime"] = Request.QueryString["EndDateTime"];
					Session["content"] = Request.QueryString["content"];
					Session["isperson"] = Request.QueryString["isperson"];

					String ISPerson;
					ISPerson=Session["isperson"]==null ? string.Empty : Session["isperson"].ToString();
					// "1" shows columns 0, 2, 4, 6 and 8 and hides the odd ones, and "0" does the
					// reverse; any other value leaves their visibility unchanged.
					if(ISPerson== "1" )
					{
						DataGrid1.Columns[0].Visible=true;
						DataGrid1.Columns[2].Visible=true;
						DataGrid1.Columns[4].Visible=true;
						DataGrid1.Columns[6].Visible=true;
						DataGrid1.Columns[8].Visible=true;

						DataGrid1.Columns[1].Visible=false;
						DataGrid1.Columns[3].Visible=false;
						DataGrid1.Columns[5].Visible=false;
						DataGrid1.Columns[7].Visible=false;
						DataGrid1.Columns[9].Visible=false;
					}
					if(ISPerson== "0" )
					{
						DataGrid1.Columns[0].Visible=false;
						DataGrid1.Columns[2].Visible=false;
						DataGrid1.Columns[4].Visible=false;
						DataGrid1.Columns[6].Visible=false;
						DataGrid1.Columns[8].Visible=false;

						DataGrid1.Columns[1].Visible=true;
						DataGrid1.Columns[3].Visible=true;
						DataGrid1.Columns[5].Visible=true;
						DataGrid1.Columns[7].Visible=true;
						DataGrid1.Columns[9].Visible=true;
					}

					BindData();
				}
			}
			catch(System.Exception)
			{

			}
		}
		#endregion

		#region OnInit

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET WEB 窗体设计器所必需的。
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 绑定数据
		private void BindData()
		{
			String username=Session["ci_name"]==null ? string.Empty : Session["ci_name"].ToString();
			String entname=Session["co_name"]==null ? string.Empty : Session["co_name"].ToString();
			String beginTime=Session["beginTime"]==null ? string.Empty : Session["beginTime"].ToString();
			String endTime=Session["endTime"]==null ? string.Empty : Session["endTime"].ToString();
			String content=Session["content"]==null ? string.Empty : Session["content"].ToString();
			String isperson=Session["isperson"]==null ? string.Empty : Session["isperson"].ToString();
			DataSet ds =  daoPublicApply.SelectByCI_NameAndCO_NameAndTimeAndContent(username,entname,beginTime,endTime,content,isperson);

			this.DataGrid1.DataSource=ds;
			this.DataGrid1.DataBind();

			// The unpaged result supplies the total row count for the pager. The call below adds
			// the page size and a 1-based page number, so CurrentPageIndex 0 asks for page 1.
			DataSet dsCount = daoPublicApply.SelectByCI_NameAndCO_NameAndTimeAndContent(username,entname,beginTime,endTime,content,isperson);
			DataSet ds1 = daoPublicApply.SelectByCI_NameAndCO_NameAndTimeAndContent(username,entname,beginTime,endTime,content,isperson,TPager1.PageSize,TPager1.CurrentPageIndex+1);
			// Msg shows when the requested page has no rows, either as a null result or as an
			// empty first table.
			if(ds1 == null || ds1.Tables[0].Rows.Count ==0)
			{
				this.Msg.Visible=true;
			}
			else
			{
				this.Msg.Visible=false;
			}
			this.DataGrid1.DataSource=PreprocessDataSet(ds1);
			this.DataGrid1.DataBind();
			if(dsCount!=null && dsCount.Tables[0].Rows.Count>0)
			{
				TPager1.RecordCount=dsCount.Tables[0].Rows.Count;
			}
			else
			{
				TPager1.RecordCount=0;
			}
		}
		#endregion

		#region 数据预处理
		private System.Data.DataSet PreprocessDataSet(System.Data.DataSet ds)
		{
			foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
			{
				// Null cells become empty strings, and the others are cut to a display width of 39
				// by GetTitleSummary. Rows are changed in place, so the returned DataSet is the
				// same object.
				dr["ci_unit"] = dr.IsNull("ci_unit") ? string.Empty : this.GetTitleSummary(System.Convert.ToString(dr["ci_unit"]), 39);
				dr["co_name"] = dr.IsNull("co_name") ? string.Empty : this.GetTitleSummary(System.Convert.ToString(dr["co_name"]), 39);
			}
			return ds;
		}

		/// <summary>
		/// Counts width as 1 for character codes 1 to 125 and 2 for all others, and cuts as soon as
		/// the width passes length minus the three-character suffix. With length 39 the limit is
		/// 36. So 37 Latin letters become 36 plus "...", 19 Chinese characters reach 38 and become
		/// 18 plus "...", and a 36-letter string comes back unchanged.
		/// </summary>
		private string GetTitleSummary(string input, int length)
		{
			string SUFFIX = "...";
			char[] chars = input.ToCharArray();
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			int count = 0;

			for(int i = 0; i < chars.Length; ++i)
			{
				if(chars[i] > 0 && chars[i] < 126)
					count += 1;//英文按半个长度计算
				else
					count  += 2;//非英文

				result.Append(chars[i]);

				if(count > length - SUFFIX.Length)
				{
					// Drops the character that pushed the width past the limit.
					result.Remove(result.Length - 1, 1);
					//结果再加上SUFFIX才不超过指定长度的大小（如果可能）
					return result.ToString() + SUFFIX;
				}
			}

			return input;
		}
		#endregion

		#region PagerChanged
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			BindData();
		}
		#endregion
	}
}

/*
 * Lists suggestion records filtered by name, date range and content from the query string, one
 * page at a time. The filters are copied into session on the first load only, so pager postbacks
 * reuse them. BindData reads the filters back, fetches the current page for the grid, and runs an
 * unpaged query only to count rows for the pager. PreprocessDataSet and GetTitleSummary shorten
 * two text columns before the page is bound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Admin.SuggestionSurvey
{
	/// <summary>
	/// SuggestionSurveyList 的摘要说明。
	/// </summary>
	public class SuggestionSurveyList : ParentPage
	{

		protected global::System.Web.UI.WebControls.Label lblTitle;
		protected global::System.Web.UI.WebControls.DataGrid DataGrid1;
		protected global::System.Web.UI.WebControls.Label Msg;
		protected global::Beyondbit.CService.WebControls.TPager TPager1;
		private DataAccess.DAOWeb_ProjectSuggestion suggestionDao = new DataAccess.DAOWeb_ProjectSuggestion();
        public head Head1;
		protected string SkinPath
		{
			get{return base.Skin;}
			set{base.Skin=value;}
		}

			#region 页面加载
			private void Page_Load(object sender, System.EventArgs e)
			{
				
				try
				{
					// Postbacks skip the rest, so the filters saved in session on the first load
					// stay in force while paging.
					if(IsPostBack) return;
					Session["name"] = Request.QueryString["name"];
					Session["beginTime"] = Request.QueryString["StartDateTime"];
					Session["endTime"] = Request.QueryString["EndDateTime"];
					Session["content"] = Request.QueryString["content"];
					lblTitle.Text = "网上调查";
					BindData();
				}
				catch(Exception)
				{
				}
			}

			/// <summary>
			/// 绑定网上调查列表
			/// </summary>
			private void BindData()
			{
				// Missing filters become empty strings before they reach the data access object.
				string name = Session["name"] == null?string.Empty:Session["name"].ToString();
				string beginTime = Session["beginTime"] == null?string.Empty:Session["beginTime"].ToString();
				string endTime = Session["endTime"] == null?string.Empty:Session["endTime"].ToString();
				string content = Session["content"] == null?string.Empty:Session["content"].ToString();
				DataSet ds = suggestionDao.SelectByNameAndTimeAndContent(name,beginTime,endTime,content);
                DataGrid1.DataSource = ds;
                DataGrid1.DataBind();

                // This unpaged result is used only for its row count, which becomes the pager's
                // total.
                DataSet backset = suggestionDao.SelectByNameAndTimeAndContent(name, beginTime, endTime, content);//区分查询的数据和返回的数据 
				// The pager index is zero-based while the query takes a one-based page number,
				// hence the + 1.
				DataSet ds0 = suggestionDao.SelectByNameAndTimeAndContent(name,beginTime,endTime,content,TPager1.PageSize,TPager1.CurrentPageIndex + 1);
				// The empty-result message shows when the page query returns null or no rows.
				if(ds0 == null || ds0.Tables[0].Rows.Count == 0) Msg.Visible = true;
				else Msg.Visible = false;
				DataGrid1.DataSource = ds0 == null ? null : PreprocessDataSet(ds0);
				DataGrid1.DataBind();
                if (backset != null && backset.Tables[0].Rows.Count > 0)
                    TPager1.RecordCount = backset.Tables[0].Rows.Count;
                else
                    TPager1.RecordCount = 0;
			}
			/// <summary>
			/// 对DataSet中的数据格式化处理
			/// </summary>
			/// <param name="ds"></param>
			/// <returns></returns>
			private DataSet PreprocessDataSet(DataSet ds)
			{
				foreach(DataRow r in ds.Tables[0].Rows)
				{
					// Both columns are cut to a display width of 39, and nulls become empty
					// strings. The rows are changed in place and the same DataSet is returned.
					r["name"] = r.IsNull("name") ? string.Empty : GetTitleSummary(Convert.ToString(r["name"]), 39);
					r["currentStatus"] = r.IsNull("currentStatus") ? string.Empty : GetTitleSummary(Convert.ToString(r["currentStatus"]), 39);
				}
				return ds;
			}
			/// <summary>
			/// 设置长度方法
			/// </summary>
			/// <param name="input"></param>
			/// <param name="length"></param>
			/// <returns></returns>
			private string GetTitleSummary(string input, int length)
			{
				// Characters with codes 1 to 125 count as width 1 and all others as width 2. The
				// text is cut once the running width passes length minus the marker's 3. With
				// length 39 the limit is 36: forty ASCII letters pass it at the 37th letter, which
				// is removed, giving 36 letters plus "...". Twenty width-2 characters pass it at
				// the 19th (width 38), giving 18 characters plus "...". Input that stays within
				// the limit is returned unchanged.
				string insertString = "...";
				char[] c = input.ToCharArray();
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				int tmpLen = 0;
				for(int i = 0; i<c.Length; i++)
				{
					if(c[i] > 0 && c[i] < 126) tmpLen ++;
					else tmpLen += 2;
					builder.Append(c[i]);
					if(tmpLen > (length - insertString.Length))
					{
						builder.Remove(builder.Length-1,1);
						return builder.ToString() + insertString;
					}
				}
				return input;
			}

			#endregion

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
				this.Load += new System.EventHandler(this.Page_Load);
			}
			#endregion
			private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
			{
				// Rebinding for the new page reads the filters from session again.
				BindData();
			}
	}
}

/*
 * Shows a paged grid of net supply records. On the first request and on every pager change,
 * TPager1DataBind asks the data access object for the page at TPager1.CurrentPageIndex + 1,
 * because the pager counts from 0 and the query counts from 1. It binds the result to DataGrid1,
 * then sets the pager total from the AllCount column of the first returned row, or to 0 when
 * nothing comes back.
 */
using System; 
using System.Data; 
using System.Web; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using Beyondbit.CService.WebControls; 

namespace Admin.NetSupply
{
	/// <summary>
	/// InfoList 的摘要说明。
	/// </summary>
	public class InfoList : ParentPage
	{
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		protected String SkinPath {
			get{
				return Skin;
			}
			set{
				Skin = value;
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)TPager1DataBind();
			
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.TPager1.PagerChanged += new TPager.PageChangedEventHandler(TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void TPager1DataBind()
		{
			DataAccess.DAOWeb_NetSupply dAOWeb_NetSupply = new DataAccess.DAOWeb_NetSupply();
			System.Data.DataSet ds=dAOWeb_NetSupply.SelectBySortId(TPager1.PageSize,TPager1.CurrentPageIndex + 1);
			DataGrid1.DataSource = ds;
			DataGrid1.DataBind();
			// The null check comes first, so a missing DataSet never reaches Tables[0]. The total
			// is taken from whatever AllCount the first row of this page holds.
			if (ds!=null&&ds.Tables[0].Rows.Count>0)
				TPager1.RecordCount = System.Convert.ToInt32(ds.Tables[0].Rows[0]["AllCount"].ToString());
			else
				TPager1.RecordCount = 0;
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			TPager1DataBind();
		}
	}
}

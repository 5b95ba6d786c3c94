/*
 * Shows a list of picture news items: on load it reads index content for the newsCenter_tpxw code
 * and binds any rows to rpList through LoadMenu.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using System.Data.SqlClient;

namespace WebUI.Common
{
	/// <summary>
	/// attention 的摘要说明。
	/// </summary>
	public class attention : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.WebControls.HyperLink HplkImg;
		protected System.Web.UI.WebControls.HyperLink ImgID;
		private DAOWeb_Content dao_Content=new DAOWeb_Content();
		public string imgUrl;
		public int imgs;

		private void Page_Load(object sender, System.EventArgs e)
		{
			DataSet ds=new DataSet();
			ds=dao_Content.GetindexContentByCode("newsCenter_tpxw");
			if(ds.Tables[0].Rows.Count>0)
				LoadMenu(ds);
		}

		/// <summary>
		/// Copies each source row into a table of string columns. index is the 0-based row
		/// position. imgurl points at showimgex.aspx with pubattachid, and Link points at the news
		/// content page with contentid, both relative to the parent folder.
		/// </summary>
		public void LoadMenu(DataSet dss)
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("index");//索引号
			dataTable.Columns.Add("imgurl");//图片路径
			dataTable.Columns.Add("title");
			dataTable.Columns.Add("Link");

			for(int i = 0;i<dss.Tables[0].Rows.Count;i++)
			{
				DataRow row = dss.Tables[0].Rows[i];
				DataRow rowMenu = dataTable.NewRow();
				rowMenu["index"]=i.ToString();
				rowMenu["imgurl"]="../Common/showimgex.aspx?id="+dss.Tables[0].Rows[i]["pubattachid"].ToString()+"";
				rowMenu["title"] = dss.Tables[0].Rows[i]["title"].ToString();
				rowMenu["Link"] = "../NewsCenter/ContentInfo.aspx?ct_id="+dss.Tables[0].Rows[i]["contentid"].ToString()+"";

				dataTable.Rows.Add(rowMenu);
            }
			rpList.DataSource=dataTable;
			rpList.DataBind();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

/*
 * Renders a contact sheet for one department chosen by query string. The sheet holds the
 * department's connector list, the items stored under a subject code built from "code", and
 * several counts from the data layer. With download=1 the same output is sent as a Word attachment
 * instead of a page.
 */
using System;
using DataAccess;
using DataCommon;

namespace Admin.connector
{
	public class connectForm : ParentPage
	{
		DAOWeb_TB_CONNECTOR daoconnector = new DAOWeb_TB_CONNECTOR();
		DAOWeb_Content daocontent = new DAOWeb_Content();
		DAOWeb_JK daojk = new DAOWeb_JK();	
		
		/// <summary>
		/// Each query-string property returns an empty string when its parameter is absent, so
		/// later calls never receive null.
		/// </summary>
		string id
		{
			get
			{
				return Request.QueryString["id"]==null?"":Request.QueryString["id"].ToString();
			}

		}
		string deptname
		{
			get
			{
				return Request.QueryString["deptname"]==null?"":Server.UrlDecode(Request.QueryString["deptname"].ToString());
			}

		}
		string download
		{
			get
			{
				return Request.QueryString["download"]==null?"":Request.QueryString["download"].ToString();
			}

		}
		string code
		{
			get
			{
				return Request.QueryString["code"]==null?"":Request.QueryString["code"].ToString();
			}
		}	
		protected System.Web.UI.WebControls.Label labdeptname;
		protected System.Web.UI.WebControls.Label labDateTime;
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.DataGrid dgconnector;
		protected System.Web.UI.WebControls.Label wsgkxzspsx;
		protected System.Web.UI.WebControls.Label labpublic;
		protected System.Web.UI.WebControls.Label labbianmin;
		protected System.Web.UI.WebControls.Label labGovBianmin;
		protected System.Web.UI.WebControls.Label labgovfile;
		protected System.Web.UI.WebControls.Label labfalvfagui;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(download=="1")
			{
			// Clearing and buffering the response before adding the headers lets the browser treat
			// the rendered page as a GB2312-encoded Word file to save.
			Response.Clear();
			Response.Buffer=true;
			Response.Charset="GB2312";
			Response.AppendHeader("Content-Disposition","attachment;filename=示例区政府门户网运行管理工作联系表.doc"); 
			Response.ContentEncoding= System.Text.Encoding.GetEncoding("GB2312"); 
			Response.ContentType="application/ms-word";
			}
			// The department name comes from the query string, so it is HTML-encoded before
			// display.
			labdeptname.Text=Server.HtmlEncode(deptname);
			labDateTime.Text =DateTime.Now.Year.ToString()+"年"+DateTime.Now.Month.ToString()+"月";
			bidconnector();
			lingdaoBind();
			labpublic.Text=daojk.GetBSCount(id, 1).ToString();
			wsgkxzspsx.Text=daojk.GetBSCount(id, 0).ToString();
			labbianmin.Text=daojk.GetBSCount(id, 2).ToString();
			labGovBianmin.Text=daojk.GetBSCount(id, 3).ToString();
			// The window runs from 60 months ago to today. It is set on the shared DAO after the
			// four GetBSCount calls and before the file and regulation counts.
			daojk.Start_Time=DateTime.Now.AddMonths(-60).ToShortDateString();
			daojk.End_Time=DateTime.Now.ToShortDateString();
			labgovfile.Text=daojk.GetAllCount_file("xuhuizhengfuwenjian",id).ToString();
			labfalvfagui.Text=daojk.GetFLFG(id).ToString();
		}
		public void bidconnector()
		{
			System.Data.DataSet ds = daoconnector.SelectViewBySJ_ID(id);
			dgconnector.DataSource=ds;
			dgconnector.DataBind();
		}
		public void lingdaoBind()
		{
			// For example, code "abc" gives the subject code "abc_lingdaofengong".
			string subjectcode=code+"_lingdaofengong";
			System.Data.DataSet ds=daocontent.GetContentBySubjectCode(subjectcode);
			this.DataList1.DataSource=ds;
			this.DataList1.DataBind();
			// The list is already bound, so clearing the dataset does not remove the rendered
			// items.
			ds.Clear();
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

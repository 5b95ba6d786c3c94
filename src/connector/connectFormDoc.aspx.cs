/*
 * Produces one Word document holding the contact sheet of every department at once. Page_Load
 * always sends the response as a GB2312 Word attachment and binds Repeater1 to the full department
 * list. Repeater1_ItemDataBound then fills each repeated block with that department's connectors,
 * subject content and counts. It uses the same data calls as connectForm, with the department's dn
 * column as id and its code column as code.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using DataAccess;
using DataCommon;

namespace Admin.connector
{
	public class connectFormDoc : ParentPage
	{
		/// <summary>
		/// These DAO instances are shared by every repeater item, so a value set on daojk for one
		/// department stays set for the next.
		/// </summary>
		DAOWeb_TB_CONNECTOR daoconnector = new DAOWeb_TB_CONNECTOR();
		DAOWeb_Content daocontent = new DAOWeb_Content();
		DAOWeb_JK daojk = new DAOWeb_JK();
		DAOWeb_Subject daosubject = new DAOWeb_Subject();
		protected System.Web.UI.WebControls.Label labdeptname;
		protected System.Web.UI.WebControls.Label labDateTime;
		protected System.Web.UI.WebControls.DataGrid dgconnector;
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Label wsgkxzspsx;
		protected System.Web.UI.WebControls.Label labpublic;
		protected System.Web.UI.WebControls.Label labbianmin;
		protected System.Web.UI.WebControls.Label labGovBianmin;
		protected System.Web.UI.WebControls.Label labgovfile;
		protected System.Web.UI.WebControls.Label labfalvfagui;
		protected System.Web.UI.WebControls.Repeater Repeater1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			Response.Clear();
			Response.Buffer=true;
			Response.Charset="GB2312";
			Response.AppendHeader("Content-Disposition","attachment;filename=示例区政府门户网运行管理工作联系表.doc"); 
			Response.ContentEncoding= System.Text.Encoding.GetEncoding("GB2312"); 
			Response.ContentType="application/ms-word";
			System.Data.DataSet ds=daosubject.GetAllDept();
			Repeater1.DataSource=ds;
			Repeater1.DataBind();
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
			this.Repeater1.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.Repeater1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
				// Each department row supplies three columns: dn drives the connector and count
				// lookups, name becomes the heading, and code forms the subject code.
				string id=dr["dn"].ToString();
				string name=dr["name"].ToString();
				string code=dr["code"].ToString();
				// FindControl searches only inside this repeater item, so each department's block
				// gets its own labels, grid and list.
				Label labdeptname= (Label)e.Item.FindControl("labdeptname");
				labdeptname.Text=name;
				Label labDateTime= (Label)e.Item.FindControl("labDateTime");
				// The date label shows the current year and month, joined with the Chinese year
				// and month characters.
				labDateTime.Text =DateTime.Now.Year.ToString()+"年"+DateTime.Now.Month.ToString()+"月";
				DataGrid dgconnector=(DataGrid)e.Item.FindControl("dgconnector");
				bidconnector(dgconnector,id);
				DataList dlconnector=(DataList)e.Item.FindControl("DataList1");
				lingdaoBind(dlconnector,code);
				Label labpublic=(Label)e.Item.FindControl("labpublic");
				labpublic.Text=daojk.GetBSCount(id, 1).ToString();
				Label wsgkxzspsx=(Label)e.Item.FindControl("wsgkxzspsx");
				wsgkxzspsx.Text=daojk.GetBSCount(id, 0).ToString();
				Label labbianmin=(Label)e.Item.FindControl("labbianmin");
				labbianmin.Text=daojk.GetBSCount(id, 2).ToString();
				Label labGovBianmin=(Label)e.Item.FindControl("labGovBianmin");
				labGovBianmin.Text=daojk.GetBSCount(id, 3).ToString();
				// The 60-month window is assigned again for every department, just before the file
				// and regulation counts.
				daojk.Start_Time=DateTime.Now.AddMonths(-60).ToShortDateString();
				daojk.End_Time=DateTime.Now.ToShortDateString();
				Label labgovfile=(Label)e.Item.FindControl("labgovfile");
				labgovfile.Text=daojk.GetAllCount_file("xuhuizhengfuwenjian",id).ToString();
				Label labfalvfagui=(Label)e.Item.FindControl("labfalvfagui");
				labfalvfagui.Text=daojk.GetFLFG(id).ToString();
				
			}
		}
		/// <summary>
		/// These do the same lookups as connectForm's methods, but take the target control and key
		/// as arguments so they can fill controls inside each repeater item.
		/// </summary>
		public void bidconnector(DataGrid dg,string id)
		{
			System.Data.DataSet ds = daoconnector.SelectViewBySJ_ID(id);
			dg.DataSource=ds;
			dg.DataBind();
		}
		public void lingdaoBind(DataList dl,string code)
		{
			string subjectcode=code+"_lingdaofengong";
			System.Data.DataSet ds=daocontent.GetContentBySubjectCode(subjectcode);
			dl.DataSource=ds;
			dl.DataBind();
			// The control is already bound, so clearing the dataset leaves the rendered items in
			// place.
			ds.Clear();
		}
	}
}

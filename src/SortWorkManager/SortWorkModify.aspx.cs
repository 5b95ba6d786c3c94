/*
 * Edits one work category identified by the swid query value. On the first request Page_Load fills
 * the name and sequence boxes from the stored record. On a valid submit the handler builds a DTO
 * from swid and the trimmed box values and calls UpdateSortWork. It then writes a client script
 * for success (result 1) or for failure.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.SortWorkManager
{
	/// <summary>
	/// SortWorkModify 的摘要说明。
	/// </summary>
	public class SortWorkModify : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox TxtNAME;
		protected System.Web.UI.WebControls.TextBox bussinessType;
		protected System.Web.UI.WebControls.TextBox SetCount;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator51;
		protected System.Web.UI.WebControls.Label lbCode;
		protected System.Web.UI.WebControls.TextBox Area;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator32;
		protected System.Web.UI.WebControls.TextBox Money;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator43;
		protected System.Web.UI.WebControls.TextBox Memo;
		protected System.Web.UI.WebControls.TextBox TxtDateTime1;
		protected System.Web.UI.WebControls.TextBox txt_sortName;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;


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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		protected System.Web.UI.WebControls.Button success;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// Without a non-empty swid nothing is loaded and the boxes stay empty.
				if((Request.QueryString["swid"]!=null)&&(Request.QueryString["swid"].ToString()!=""))
				{
					string swid=Request.QueryString["swid"];
					DataAccess.DAOWeb_TB_SORTWORK daoSortWork=new DataAccess.DAOWeb_TB_SORTWORK();
					System.Data.DataSet ds=new DataSet();
					ds=daoSortWork.GetSortWorkBySW_ID(swid);
					// The boxes are filled only when exactly one row comes back; zero or several
					// rows leave them empty.
					if(ds.Tables[0].Rows.Count==1)
					{
						txt_sortName.Text=ds.Tables[0].Rows[0]["SW_NAME"].ToString();	
						txt_SORT.Text=ds.Tables[0].Rows[0]["SW_SEQUENCE"].ToString();						
					}

				}
			}
		}
		
		protected string SkinPath
		{
			get{return this.Skin;}
			set{this.Skin=value;}
		}


		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
				DataCommon.DTOWeb_TB_SORTWORK dtoSortWork=new DataCommon.DTOWeb_TB_SORTWORK();
				DataAccess.DAOWeb_TB_SORTWORK daoSortWork=new DataAccess.DAOWeb_TB_SORTWORK();

				// swid must be present and an integer. A missing value makes ToString throw, and
				// text such as "a1" makes int.Parse throw.
				string swid=Request.QueryString["swid"].ToString();
				dtoSortWork.SW_ID=int.Parse(swid);
				dtoSortWork.SW_NAME=txt_sortName.Text.Trim();
				// Empty or non-numeric sequence text makes Convert.ToDecimal throw a
				// FormatException.
				dtoSortWork.SW_SEQUENCE=Convert.ToDecimal(txt_SORT.Text.Trim());

				int intFlag=daoSortWork.UpdateSortWork(dtoSortWork);
				if(intFlag==1)
					Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','SortWorkList.aspx');</script>");
				else
					Response.Write("<script language=javascript>alert('修改失败！');</script>");
			}
		}
		protected System.Web.UI.WebControls.TextBox txt_SORT;
	}
}

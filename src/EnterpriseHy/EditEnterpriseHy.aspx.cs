/*
 * Loads the enterprise entry named by the Subject_ID query value into the form on the first
 * request and writes the edited values back on submit. Page_Load fills the fields only when the
 * lookup returns exactly one row, so an unknown id leaves the form blank. EnterpriseHyID is a page
 * field and is lost between requests, so success_Click reads the id from the query string again.
 * UpdateEnterpriseHy returning 1 sends the user to the list page through GoToNextPage, and
 * anything else shows an alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
namespace Admin.EnterpriseHy
{
	public class EditEnterpriseHy : ParentPage
	{
		protected System.Web.UI.WebControls.DropDownList Dropdownlist1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button success;

		protected System.Web.UI.WebControls.TextBox TxtEnterpriseCompany;
		protected System.Web.UI.WebControls.TextBox TxtEnterpriseProducts;
		protected System.Web.UI.WebControls.TextBox TxtEnterpriseRoad;
		protected System.Web.UI.WebControls.TextBox TxtEnterprisePhone;
		protected System.Web.UI.WebControls.DropDownList TxtEnterpriseType;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
	    /// <summary>
	    /// Starts at 0 on each request. Both Page_Load and success_Click set it from the query
	    /// string before using it.
	    /// </summary>
	    public int EnterpriseHyID;
		protected string SkinPath
		{
			get{ return  Skin;}
			set{ Skin=value;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				if(Request.QueryString["Subject_ID"]!=null&&Request.QueryString["Subject_ID"].ToString()!="")
				{
					string ID=Request.QueryString["Subject_ID"];
					DataAccess.DAOWeb_EnterpriseHy djEnterpriseHy=new DataAccess.DAOWeb_EnterpriseHy();
					// A non-numeric Subject_ID makes Convert.ToInt32 throw FormatException, which
					// is not caught in this method.
					EnterpriseHyID=Convert.ToInt32(ID);
					DataSet ds =new DataSet();
					ds=djEnterpriseHy.GetEnterpriseHyByID(EnterpriseHyID);
					if(ds.Tables[0].Rows.Count==1)
					{
						// The stored EnterpriseType has to match one of the drop-down's item
						// values for the selection to be set.
						TxtEnterpriseType.SelectedValue=ds.Tables[0].Rows[0]["EnterpriseType"].ToString();
						TxtEnterpriseCompany.Text=ds.Tables[0].Rows[0]["EnterpriseCompany"].ToString();
						TxtEnterpriseProducts.Text=ds.Tables[0].Rows[0]["EnterpriseProducts"].ToString();
						TxtEnterpriseRoad.Text=ds.Tables[0].Rows[0]["EnterpriseRoad"].ToString();
						TxtEnterprisePhone.Text=ds.Tables[0].Rows[0]["EnterprisePhone"].ToString();
						
					}
				}
			}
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
			this.success.Click += new System.EventHandler(this.success_Click);			
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void success_Click(object sender, System.EventArgs e)
		{
			// If Subject_ID is missing or empty on the postback, EnterpriseHyID keeps its default
			// and the update is sent with ID 0.
			if(Request.QueryString["Subject_ID"]!=null&&Request.QueryString["Subject_ID"].ToString()!="")
				EnterpriseHyID=Convert.ToInt32(Request.QueryString["Subject_ID"]);
            DTOWeb_EnterpriseHy djEnterpriseHy =new DTOWeb_EnterpriseHy();
			djEnterpriseHy.ID=EnterpriseHyID;
			djEnterpriseHy.EnterpriseType=TxtEnterpriseType.SelectedValue.ToString();
			djEnterpriseHy.EnterpriseCompany=TxtEnterpriseCompany.Text;
			djEnterpriseHy.EnterpriseProducts=TxtEnterpriseProducts.Text;
			djEnterpriseHy.EnterpriseRoad=TxtEnterpriseRoad.Text;
			djEnterpriseHy.EnterprisePhone=TxtEnterprisePhone.Text;
			
			
			DataAccess.DAOWeb_EnterpriseHy daoEnterpriseHy= new DataAccess.DAOWeb_EnterpriseHy();
		    int  flag = daoEnterpriseHy.UpdateEnterpriseHy(djEnterpriseHy);
		    // A result of 1 means success. Any other value shows the failure alert and leaves the
		    // edited values on the form.
		    if(flag==1)
					Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','VindicateEnterpriseHy.aspx');</script>");
		    else
					Response.Write("<script language=javascript>alert('修改失败！');</script>");
			
		}
	}
}

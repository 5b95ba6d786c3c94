/*
 * Edits an existing site template chosen by the Subject_ID query string. On the first request with
 * a non-empty id, the record is fetched and its columns are copied into the text boxes by
 * position. On postback, the button handler reads the id from the query string again and packs the
 * edited fields and that id into a DTO. It then calls the update and reports success only when one
 * row is returned. The query string carries the id between the two steps, because the AirID field
 * starts again at 0 on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Admin.SiteTemplate
{
	/// <summary>
	/// EditSiteTemplateInfo 的摘要说明。
	/// </summary>
	public class EditSiteTemplateInfo : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox TxtDateTime;


		protected System.Web.UI.WebControls.TextBox TxtNAME;
		protected System.Web.UI.WebControls.TextBox Memo;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator4;
		public int AirID;
		public string text;
		protected System.Web.UI.WebControls.TextBox MainPageHtml;
		protected System.Web.UI.WebControls.TextBox ListPageHtml;
		protected System.Web.UI.WebControls.TextBox DetailPageHtml;

		public string text1;



		protected string SkinPath
		{
			get {return Skin;}
			set {Skin=value;}
		}
						 
 

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack && Request.QueryString["Subject_ID"]!=null && Request.QueryString["Subject_ID"].ToString()!="")
			{    
				string Id=Request.QueryString["Subject_ID"];
				DataAccess.DAOWeb_SitTemplateExchange theDAOWeb_SitTemplateExchange = new DataAccess.DAOWeb_SitTemplateExchange();
				// Convert.ToInt32 throws a FormatException when Subject_ID is not numeric.
				AirID = Convert.ToInt32(Id);
				DataSet dsAirPrice = new DataSet();
				dsAirPrice = theDAOWeb_SitTemplateExchange.SelectSiteTemplateBySiteTemplateID(AirID);
		 
				string[] str=dsAirPrice.Tables[0].Rows[0].ItemArray[6].ToString().Split('-');
					 
					
				// Columns are read by position: 1 is the name, 2 to 4 are the main, list and
				// detail HTML, 5 is the date and 6 is the memo. The date is shown as yyyy-MM-dd so
				// that DateTime.Parse in the save handler can read it back. Rows[0] throws when
				// the lookup returns no row.
				TxtDateTime.Text =string.Format("{0:yyyy-MM-dd}",dsAirPrice.Tables[0].Rows[0].ItemArray[5]); 
				TxtNAME.Text =dsAirPrice.Tables[0].Rows[0].ItemArray[1].ToString();
				MainPageHtml.Text =dsAirPrice.Tables[0].Rows[0].ItemArray[2].ToString();
				ListPageHtml.Text =dsAirPrice.Tables[0].Rows[0].ItemArray[3].ToString();
				DetailPageHtml.Text =dsAirPrice.Tables[0].Rows[0].ItemArray[4].ToString();

				Memo.Text = dsAirPrice.Tables[0].Rows[0].ItemArray[6].ToString();
			  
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
			this.success.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		public void btnOk_Click(object sender, System.EventArgs e)
		{   
			DataAccess.DAOWeb_SitTemplateExchange theDAOWeb_SitTemplateExchange = new DataAccess.DAOWeb_SitTemplateExchange();
			DataCommon.DTOWeb_SitTemplateExchange theDTOWeb_SitTemplateExchange = new DataCommon.DTOWeb_SitTemplateExchange();

			// If Subject_ID is missing or empty, AirID keeps its default of 0, so the update is
			// sent with ID 0.
			if (Request.QueryString["Subject_ID"]!=null && Request.QueryString["Subject_ID"].ToString()!="") 
				AirID=Convert.ToInt32(Request.QueryString["Subject_ID"]);
			theDTOWeb_SitTemplateExchange.ID=AirID;
			theDTOWeb_SitTemplateExchange.Name=this.TxtNAME.Text;
			theDTOWeb_SitTemplateExchange.MainPageHtml=this.MainPageHtml.Text;
			theDTOWeb_SitTemplateExchange.ListPageHtml=this.ListPageHtml.Text;
			theDTOWeb_SitTemplateExchange.DetailPageHtml=this.DetailPageHtml.Text;

			theDTOWeb_SitTemplateExchange.Memo=this.Memo.Text;
			// Parses the same yyyy-MM-dd text that Page_Load wrote. A cleared or malformed date
			// throws here before any update runs.
			theDTOWeb_SitTemplateExchange.AddTime=DateTime.Parse(this.TxtDateTime.Text);
			int num = theDAOWeb_SitTemplateExchange.Update(theDTOWeb_SitTemplateExchange); 

			// Success means exactly one row reported by Update; every other value, including 0,
			// shows the failure alert.
			if (num == 1)
				Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','SiteTemplateList.aspx');</script>");
			else
				Response.Write("<script language=javascript>alert('修改失败！');</script>"); 
		}


	}
}

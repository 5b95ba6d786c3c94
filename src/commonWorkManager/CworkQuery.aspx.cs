/*
 * Collects search criteria for common-work entries and passes them to cworklist.aspx. The form
 * becomes a DTO stored in Session["cwork"], and Server.Transfer then hands the request over on the
 * server.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;

namespace Admin.commonWorkManager
{
	/// <summary>
	/// Summary description for CworkQuery.
	/// </summary>
	public class CworkQuery : ParentPage
	
	{
		
		protected HtmlInputCheckBox Checkbox1;
		
		protected DropDownList ddl_userKind;
		
		protected TextBox txt_workName;
		
		protected HtmlInputButton Submit1;
		
		protected string SkinPath{ 
			get
			{return this.Skin;}
			set
			{this.Skin=value;}
																
		}

		#region Web 窗体设计器生成的代码
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				DataAccess.DAOWeb_TB_USERKIND dao = new DataAccess.DAOWeb_TB_USERKIND();
				DataSet ds = dao.GetUK_IDFromTB_USERKIND();
				Common.PublicMethod.DataBindDDL(ddl_userKind,ds,"UK_NAME","UK_ID");
				//加入请选择
				ddl_userKind.Items.Insert(0,"请选择");
			}
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
				}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		
		{
			
			DataCommon.DTOWeb_TB_COMMONWORK dto = new DataCommon.DTOWeb_TB_COMMONWORK();
			
			dto.CW_NAME = txt_workName.Text;
			
			dto.CW_FLAG = Checkbox1.Checked?1:0;
			
			// The placeholder maps to '-1', so picking no kind sends UK_ID '-1'; an unticked box
			// sends flag 0.
			dto.UK_ID = ddl_userKind.SelectedValue == "请选择"? "-1": ddl_userKind.SelectedValue;
			
			Session["cwork"] = dto;
			
			// Transfer runs cworklist.aspx within this request and ends this page, so the
			// browser's address does not change.
			this.Server.Transfer("cworklist.aspx");
			
		}
		
		public CworkQuery()
		{
			
			
		}
	}
}

/*
 * Hosts a multi-file upload control and a button, and exposes the inherited Skin setting through
 * SkinPath.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using Common ;

namespace Admin.GovMsg
{
	public class WebForm1 : ParentPage
	{
		/// <summary>
		/// Data access and transfer objects for attachment records, created fresh with each page
		/// instance.
		/// </summary>
		DataAccess.DAOWeb_TB_InfoAttach DAOinfoattach=new DAOWeb_TB_InfoAttach();
		DataCommon.DTOWeb_TB_InfoAttach DTOinfoattach=new DTOWeb_TB_InfoAttach();
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
		protected System.Web.UI.WebControls.Button Button1;
	
		protected string SkinPath 
		{
			get 
			{
				return Skin; 
			}
			set 
			{
				Skin = value;
			}
		}
	
		private void Page_Load(object sender, System.EventArgs e)
		{               
			if(!IsPostBack)
			{
				// Added only on the first request because the attribute is kept in view state
				// across postbacks, so every click runs the script ddd() in the browser first.
				Button1.Attributes.Add("onclick","ddd();");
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			
		}
	
	}
}

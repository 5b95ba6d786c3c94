/*
 * Edits one menu module. The query-string value type chooses the mode: 1 adds a module, and the
 * ST_ID parameter is the parent's id; 2 edits an existing module, whose id is ST_ID and whose
 * fields are loaded into the form. The mode and ids sit in hidden inputs, so they survive
 * postbacks. Each button handler builds a DTOWeb_Module from the form fields, calls DAOWeb_Module,
 * and treats a return of 1 as success.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;

namespace Admin
{
	/// <summary>
	/// Module 的摘要说明。
	/// </summary>
	public class Module : ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden ST_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ST_PARENTID;
		protected System.Web.UI.HtmlControls.HtmlImage IMG2;
		protected System.Web.UI.HtmlControls.HtmlInputText ST_NAME;
		protected System.Web.UI.HtmlControls.HtmlInputText ST_URL;
		protected System.Web.UI.HtmlControls.HtmlTextArea ST_FASTHELP;
		protected System.Web.UI.HtmlControls.HtmlInputText ST_CODE;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton Btn_ST_PARENT;
		protected System.Web.UI.HtmlControls.HtmlInputText ST_IMAGE;
		protected System.Web.UI.WebControls.Button BtnAdd;
		protected System.Web.UI.WebControls.Button BtnUpdate;
		protected System.Web.UI.WebControls.Button BtnDel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ST_IMAGEPATH;
		public string SkinPath{get{return Skin;}}

		#region 页面载入
		/// <summary>
		/// 页面载入
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Mode, ids and field values are set only on the first request. Postbacks rely on the
			// hidden inputs and posted values.
			if (! IsPostBack)
			{
				// When no type is given, the page uses add mode "1".
				if (Request.QueryString["type"] == null)
					SHOW_TYPE.Value = "1";
				else
					SHOW_TYPE.Value = Request.QueryString["type"].ToString();
				//显示菜单按钮				
				ShowFunctionButton();
				//设置编辑页面的模块父类id
				SetModuleID();
				//添加删除前，是否确定窗口
				BtnAdd.Attributes["onclick"] = "javascript:return check();"; 
				BtnUpdate.Attributes["onclick"] = "javascript:return check();"; 
				BtnDel.Attributes["onClick"] = "javascript:return del();"; 
			}
		}
		#endregion

		#region 显示菜单按钮
		/// <summary>
		/// 显示菜单按钮
		/// </summary>
		public void ShowFunctionButton()
		{
			//为新增菜单
			if (this.SHOW_TYPE.Value=="1")
			{
				// For a type other than 1 or 2, neither branch runs and the buttons keep their
				// markup visibility.
				this.BtnUpdate.Visible=false;
				this.BtnDel.Visible=false;	
				this.BtnAdd.Visible=true;	
			} 
			//编辑菜单
			else if (this.SHOW_TYPE.Value =="2")
			{
				this.BtnAdd.Visible=false;
				this.BtnDel.Visible=true;
				this.BtnUpdate.Visible=true;
			}			
		}
		#endregion

		#region 设置编辑页面的模块父类id
		/// <summary>
		/// 设置编辑页面的模块父类id
		/// </summary>
		public void SetModuleID()
		{
			//为新增菜单
			if(this.SHOW_TYPE.Value=="1") 
				this.ST_PARENTID.Value =Request.QueryString["ST_ID"].ToString();
			//编辑菜单
			else if(this.SHOW_TYPE.Value=="2") 
			{
				// Both modes need ST_ID in the query string. If it is missing, ToString throws,
				// and a non-numeric id makes Convert.ToInt32 throw.
				this.ST_ID.Value =Request.QueryString["ST_ID"].ToString();	
				InitControlValue(Convert.ToInt32(this.ST_ID.Value));
			}		
		}
		#endregion
		
		#region 为控件赋值
		/// <summary>
		/// 为控件赋值
		/// </summary>
		public void InitControlValue(int ST_ID)
		{
			DAOWeb_Module aDAOWeb_Module = new DAOWeb_Module();
			DTOWeb_Module aDTOWeb_Module = null;
			System.Data.DataSet ds = aDAOWeb_Module.GetTheModule(ST_ID);
			// The DTO is built only from the first row, and only when a row exists. Otherwise the
			// form fields keep their markup values.
			if(ds!=null&&ds.Tables[0].Rows.Count>0)
				aDTOWeb_Module = new DTOWeb_Module(ds.Tables[0].Rows[0]);
			if(aDTOWeb_Module!=null)
			{
				this.ST_NAME.Value = aDTOWeb_Module.ST_NAME ; 
				this.ST_URL.Value = aDTOWeb_Module.ST_URL ;
				this.ST_IMAGE.Value = aDTOWeb_Module.ST_IMAGE ;
				this.ST_FASTHELP.Value  = aDTOWeb_Module.ST_FASTHELP ;
				this.ST_CODE.Value  = aDTOWeb_Module.ST_CODE ;
			}


			// If the module was not found, the parent lookup uses id 0. For a module with parent
			// 3, GetTheModule(3) fills the selector's text and value.
			int ST_PARENTID=0;
			if(aDTOWeb_Module!=null)
				ST_PARENTID=aDTOWeb_Module.ST_PARENTID;
			System.Data.DataSet dsModule = aDAOWeb_Module.GetTheModule(ST_PARENTID);
			if(dsModule!=null&&dsModule.Tables[0].Rows.Count>0)
			{
				this.Btn_ST_PARENT.SelectedText=dsModule.Tables[0].Rows[0]["ST_NAME"].ToString();
				this.Btn_ST_PARENT.SelectedValue =dsModule.Tables[0].Rows[0]["ST_ID"].ToString();	
			}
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
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_ServerClick);
			this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_ServerClick);
			this.BtnDel.Click += new System.EventHandler(this.BtnDel_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		#region 新增菜单模块
		/// <summary>
		/// 新增菜单模块
		/// </summary>
		private void BtnAdd_ServerClick(object sender, System.EventArgs e)
		{
			DTOWeb_Module aDTOWeb_Module =new DTOWeb_Module();
			DAOWeb_Module aDAOWeb_Module =new DAOWeb_Module();

			// The parent comes from the selector, not the hidden ST_PARENTID. An empty
			// SelectedValue makes Convert.ToInt32 throw.
			aDTOWeb_Module.ST_PARENTID = Convert.ToInt32(this.Btn_ST_PARENT.SelectedValue);
			aDTOWeb_Module.ST_NAME = this.ST_NAME.Value ;
			// Sequence is written as 0 on add; UpdateModule leaves the stored order.
			aDTOWeb_Module.ST_SEQUENCE = 0;
			aDTOWeb_Module.ST_IMAGE = this.ST_IMAGE.Value ;
			aDTOWeb_Module.ST_URL = this.ST_URL.Value ;
			aDTOWeb_Module.ST_FASTHELP  = this.ST_FASTHELP.Value  ;
			aDTOWeb_Module.ST_CODE  = this.ST_CODE.Value  ;
			// The description is always saved as empty, whatever was stored before.
			aDTOWeb_Module.ST_DESC = string.Empty;
			int iRet=-1;
			iRet = aDAOWeb_Module.InsertModule(aDTOWeb_Module);
				
			// Only a return of exactly 1 counts as success. On success the page goes to
			// ModuleList.aspx for the parent in ST_PARENTID. That value is URL-encoded and then
			// JavaScript-string encoded, so it fits inside the quoted script text.
			if(iRet != 1)
				Response.Write("<script language=javascript>alert('新增模块失败！');</script>");
			else
				Response.Write("<script language=javascript>alert('新增模块成功！');location.href='ModuleList.aspx?ST_ID="+HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(this.ST_PARENTID.Value))+"';</script>");			
		}
		#endregion

		#region 编辑模块
		/// <summary>
		/// 编辑模块
		/// </summary>
		private void BtnUpdate_ServerClick(object sender, System.EventArgs e)
		{
			DTOWeb_Module aDTOWeb_Module =new DTOWeb_Module();
			DAOWeb_Module aDAOWeb_Module =new DAOWeb_Module();

			aDTOWeb_Module.ST_PARENTID = Convert.ToInt32(this.Btn_ST_PARENT.SelectedValue);
			aDTOWeb_Module.ST_NAME = this.ST_NAME.Value ;
			aDTOWeb_Module.ST_SEQUENCE = 0;
			aDTOWeb_Module.ST_IMAGE = this.ST_IMAGE.Value ;
			aDTOWeb_Module.ST_URL = this.ST_URL.Value ;
			aDTOWeb_Module.ST_FASTHELP  = this.ST_FASTHELP.Value  ;
			aDTOWeb_Module.ST_CODE  = this.ST_CODE.Value  ;
			aDTOWeb_Module.ST_DESC = string.Empty;
			// The id comes from the hidden ST_ID, which only edit mode fills.
			aDTOWeb_Module.ST_ID = Convert.ToInt32(this.ST_ID.Value);
			int iRet=-1;
			iRet = aDAOWeb_Module.UpdateModule(aDTOWeb_Module);

			if(iRet != 1)
				Response.Write("<script language=javascript>alert('修改模块失败！');</script>");
			else
				Response.Write("<script language=javascript>alert('修改模块成功！');</script>");
		}
		#endregion
			
		#region 删除模块
		/// <summary>
		/// 删除模块
		/// </summary>
		private void BtnDel_ServerClick(object sender, System.EventArgs e)
		{
			// Delete uses the hidden ST_ID set in edit mode. Add mode hides this button.
			int ST_ID =Convert.ToInt32(this.ST_ID.Value);
			DAOWeb_Module aDAOWeb_Module =new DAOWeb_Module();
			int iRet=-1;
			iRet = aDAOWeb_Module.DeleteModule(ST_ID);
				
			// Update and delete only show an alert; neither leaves the page.
			if(iRet != 1)
				Response.Write("<script language=javascript>alert('删除模块失败！');</script>");
			else
				Response.Write("<script language=javascript>alert('删除模块成功！');</script>");
		}
		#endregion

	}
}

/*
 * Adds or edits an accept-proc type that belongs to an accept spot. The spot list loads first on
 * the initial request, and an AT_ID in the query string switches the page to edit mode and fills
 * the form. On submit, the selected spot is read to copy its department name and ID into the type.
 * In edit mode, non-admins may only save types whose department matches their session orgDn.
 */
using System.Data;
using Common;
using DataAccess;
using DataCommon;
using System;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.AcceptsSpotManager
{
	/// <summary>
	/// TypeProcOperat 的摘要说明。
	/// </summary>
	public class TypeProcOperat : ParentPage
	{
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.TextBox txtAT_TypeName;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.DropDownList ddl_AS_Name;
		protected System.Web.UI.WebControls.TextBox txtSEQUENCE;

		/// <summary>
		/// Set again in Page_Load on every request; the submit handler relies on that because a
		/// plain field is not kept across postbacks.
		/// </summary>
		private string Type=String.Empty;
		/// <summary>
		/// 加载页，初始化受理点列表和类别信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The dropdown is filled before bind so that bind can select an existing spot ID.
			if (!IsPostBack) ddlBind();
			if (Request.QueryString["AT_ID"]!=null && Request.QueryString["AT_ID"].ToString().Trim()!="")
			{
				if (!IsPostBack)   	bind(Convert.ToInt32(Request.QueryString["AT_ID"]));	
				lblTitle.Text="修改";
				Submit1.Value="修改";
				Type="Edit";
			}
			else 
			{
				Type="Add";
			}
			
		}
		/// <summary>
		/// 初始化绑定
		/// </summary>
		/// <param name="AT_ID"></param>
		private void bind(int AT_ID)
		{
			DAOWeb_TB_ACCEPTPROCTYPE dao=new DAOWeb_TB_ACCEPTPROCTYPE();
			try
			{
				DTOWeb_TB_ACCEPTPROCTYPE model=dao.GetModelACCEPTPROCTYPE(AT_ID);

				//加载选中的类别信息
				txtAT_TypeName.Text=model.AT_TypeName;
				// Selecting by ID requires ddlBind to have loaded the spot list first.
				ddl_AS_Name.SelectedValue=model.AT_AS_ID.ToString();
				txtSEQUENCE.Text=model.AT_SEQUENCE.ToString();
			}
			catch(Exception ex)
			{
				AlertMessage(ex.Message);
			}
		}

		private void ddlBind()
		{
			DAOWeb_TB_ACCEPTSSPOT dao=new DAOWeb_TB_ACCEPTSSPOT();
			DataSet ds = new DataSet();
			DataCommon.SearchModel.SearchAcceptsSpot search=new DataCommon.SearchModel.SearchAcceptsSpot();

			// Non-admins see only the spots of their own department, while admins see all spots.
			if(!IsAdmin()) search.AS_DEPTID=Session["orgDn"].ToString();
			ds=dao.GetdsByTB_ACCEPTSSPOT(search);
			PublicMethod.DataBindDDL(ddl_AS_Name,ds,"AS_Name","AS_ID");
			// The placeholder posts "0", which the submit handler passes straight on to the spot
			// lookup.
			ListItem item=new ListItem("请选择受理点","0");
			ddl_AS_Name.Items.Insert(0,item);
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	
		/// <summary>
		/// 提交按钮
		/// 添加/更新数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			int vReturn=-1;

			try
			{
				DAOWeb_TB_ACCEPTSSPOT dao=new DAOWeb_TB_ACCEPTSSPOT();
				// The spot is read before choosing the mode because both branches copy its
				// department name and ID into the type.
				DTOWeb_TB_ACCEPTSSPOT asmodel=dao.GetTB_ACCEPTSSPOTModel(int.Parse(ddl_AS_Name.SelectedValue));//取得单位信息
				if (Type=="Add")
				{
					DTOWeb_TB_ACCEPTPROCTYPE model=new DTOWeb_TB_ACCEPTPROCTYPE();
					model.AT_DT_NAME=asmodel.AS_DeptName;
					model.AT_DT_ID=asmodel.AS_DeptID;
					model.AT_TypeName =txtAT_TypeName.Text;
					model.AT_AS_NAME=ddl_AS_Name.SelectedItem.Text;
					model.AT_AS_ID =Convert.ToInt32(ddl_AS_Name.SelectedValue);
					// Blank or non-numeric sequence text throws at this point, and the catch block
					// reports the error.
					model.AT_SEQUENCE=Convert.ToDecimal( txtSEQUENCE.Text);
					DAOWeb_TB_ACCEPTPROCTYPE procdao=new DAOWeb_TB_ACCEPTPROCTYPE();
					vReturn=procdao.InsertTB_ACCEPTPROCTYPE(model);
					// On success, GoToNextPage offers two targets: an empty add form and the type
					// list.
					if (vReturn== 1) this.AlertMessage("","GoToNextPage('TypeProcOperat.aspx','TypeProcList.aspx')");
					else throw new Exception("添加失败");
				}
				else if(Type=="Edit")//修改前,加载原类别信息
				{
					DAOWeb_TB_ACCEPTPROCTYPE procdao=new DAOWeb_TB_ACCEPTPROCTYPE();

					DTOWeb_TB_ACCEPTPROCTYPE infomodel=procdao.GetModelACCEPTPROCTYPE( Convert.ToInt32(Request.QueryString["AT_ID"])); 
					// The stored department, not the newly selected one, is compared with the
					// session org. A non-admin editing another department's type is rejected
					// before anything changes.
					if(!IsAdmin() && Convert.ToString(infomodel.AT_DT_ID)!=Session["orgDn"].ToString()) throw new Exception("非法访问");
					infomodel.AT_TypeName =txtAT_TypeName.Text;
					infomodel.AT_AS_ID =Convert.ToInt32(ddl_AS_Name.SelectedValue);
					infomodel.AT_AS_NAME=ddl_AS_Name.SelectedItem.Text;
					// The department comes from the newly selected spot, so moving a type to a
					// spot in another department also moves its department.
					infomodel.AT_DT_NAME=asmodel.AS_DeptName;
					infomodel.AT_DT_ID=asmodel.AS_DeptID;
					infomodel.AT_SEQUENCE=Convert.ToDecimal( txtSEQUENCE.Text);

					vReturn=procdao.UpdateTB_ACCEPTPROCTYPE(infomodel);
					if (vReturn==1) this.AlertMessage("修改成功!","TypeProcList.aspx",false);
					else throw new Exception("修改失败");
				}
				else//非法访问
				{
					this.AlertMessage("非法访问",ConfigurationSettings.AppSettings["LogonOutRedirectPage"].ToString(),true);
				}
			}
			catch(System.Exception ex)
			{
				AlertMessage(ex.Message);
			}
		}
	}
}

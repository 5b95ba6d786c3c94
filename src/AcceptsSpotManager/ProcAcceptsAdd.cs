/*
 * Adds or edits one accept-proc record under an accept spot, picking the mode in Page_Load from
 * the query string. When both AP_ID and AS_ID are present the page edits, when only AS_ID is
 * present it adds, and when neither is present it alerts and goes back to AcceptsSpotList.aspx.
 * The Type field is a plain instance field that is empty on each new request, so
 * Submit1_ServerClick depends on Page_Load setting it first; Load fires before postback events. On
 * the first request, ddlBind fills the type dropdown for the spot in AS_ID, and for non-admins it
 * also filters by the session's orgDn.
 */
using System.Data;
using Common;
using DataAccess;
using DataCommon;
using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.AcceptsSpotManager
{
	/// <summary>
	/// ProcAcceptsAdd 的摘要说明。
	/// </summary>
	public class ProcAcceptsAdd : ParentPage
	{
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.TextBox txtCreatName;
		protected System.Web.UI.WebControls.TextBox txtCreatTime;
		protected System.Web.UI.WebControls.TextBox txtUpdateName;
		protected System.Web.UI.WebControls.TextBox txtUpdateTime;
		protected System.Web.UI.HtmlControls.HtmlTable tableUserInfo;
		protected System.Web.UI.WebControls.TextBox txtProcName;
		protected System.Web.UI.WebControls.TextBox txtAP_ProcNote;
		protected System.Web.UI.WebControls.TextBox txtAP_Reminded;
		protected System.Web.UI.WebControls.DropDownList ddl_txtAP_Type;
		protected System.Web.UI.WebControls.CheckBox cbxIspublic;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.TextBox txtPID;
		protected System.Web.UI.WebControls.TextBox txtAP_ConnectionUrl;
		protected System.Web.UI.WebControls.TextBox txtProcUrl;
		protected System.Web.UI.WebControls.TextBox txtConnectionProcName;

		/// <summary>
		/// Holds "Add" or "Edit" for the current request only; an empty value sends the submit
		/// handler to its rejection branch.
		/// </summary>
		private string Type=String.Empty;
		/// <summary>
		/// 加载页，初始化用户信息，初始化选中节点
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Both IDs must be present and non-blank to edit; if AS_ID alone is present, the next
			// branch treats the request as an add.
			if (Request.QueryString["AP_ID"]!=null && Request.QueryString["AP_ID"].ToString().Trim()!="" &&
				Request.QueryString["AS_ID"]!=null && Request.QueryString["AS_ID"].ToString().Trim()!="")
			{
				// The record is read only on the first request, so on postback the values the user
				// typed are not overwritten before the click handler reads them.
				if (!IsPostBack)
				{
					bind(Convert.ToInt32(Request.QueryString["AP_ID"]));
					tableUserInfo.Visible=true;
				}
				lblTitle.Text="修改";
				Submit1.Value="修改";
				Type="Edit";
			}
			else if (Request.QueryString["AS_ID"]!=null && Request.QueryString["AS_ID"].ToString().Trim()!="")
			{
				tableUserInfo.Visible=false;
				Type="Add";
			}
			else
			{
				// Reached when AS_ID is missing or blank, whatever AP_ID holds.
				this.AlertMessage("非法访问","AcceptsSpotList.aspx",false);
			}
			if (!IsPostBack) ddlBind();
		}
		/// <summary>
		/// 初始化绑定
		/// </summary>
		/// <param name="AP_ID"></param>
		private void bind(int AP_ID)
		{
			// Any exception from the lookup or from filling the controls, such as a missing
			// record, is caught below and shown as an alert instead of failing the page.
			DAOWeb_TB_ACCEPTPROC dao=new DAOWeb_TB_ACCEPTPROC();
			try
			{
				DTOWeb_TB_ACCEPTPROC model=dao.GetTB_ACCEPTPROCModel(AP_ID);

				//加载选中的事项信息
				txtProcName.Text=model.AP_ProcName;
				txtAP_ProcNote.Text=model.AP_ProcNote;
				txtAP_Reminded.Text=model.AP_Reminded;

				//加载修改人创建人信息
				txtCreatName.Text=model.CreateUserName;
				// IsPublic is stored as an integer, and only the value 1 checks the box; 0 or any
				// other value leaves it unchecked.
				cbxIspublic.Checked = (model.IsPublic == 1?true:false); 
				txtCreatTime.Text=model.CreateTime.ToString();
				txtUpdateTime.Text=model.UpdateTime.ToString();
				txtUpdateName.Text=model.UpdateUserName;
				txtProcUrl.Text=model.AP_ProcUrl;
				ddl_txtAP_Type.SelectedValue=model.AP_Type;

				txtAP_ConnectionUrl.Text=model.AP_ConnectionUrl;
				txtConnectionProcName.Text=model.AP_ConnectionProcName;
				// A stored value of -1 shows as "-1" here, whereas on submit a blank box is what
				// becomes -1.
				txtPID.Text=model.AP_ConnectionProcID.ToString();
			}
			catch(Exception ex)
			{
				AlertMessage(ex.Message);
			}
		}

		private void ddlBind()
		{
			DAOWeb_TB_ACCEPTPROCTYPE dao=new DAOWeb_TB_ACCEPTPROCTYPE();
			DataSet ds = new DataSet();
			DataCommon.SearchModel.SearchProcType Search=new DataCommon.SearchModel.SearchProcType();
			//模式为0 系统管理员或数据超级维护员 则取符合条件的全部数据
			if(!IsAdmin()) Search.DT_ID= Convert.ToInt32(Session["orgDn"]);
			Search.AS_ID=Convert.ToInt32(Request.QueryString["AS_ID"]);
			ds=dao.GetdsByTB_ACCEPTPROCTYP(Search);
			PublicMethod.DataBindDDL(ddl_txtAP_Type,ds,"AT_TypeName","AT_ID");
			// The placeholder is inserted after binding, so it sits at index 0 ahead of the bound
			// types and posts the value "0" when nothing is chosen.
			ListItem item=new ListItem("请选择受理事项类别","0");
			ddl_txtAP_Type.Items.Insert(0,item);
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load and ServerClick handlers are
		/// attached before those events can fire.
		/// </summary>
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
		/// 设置所有TEXTBOX控件的ReadOnly属性，使文本框不能编辑
		/// </summary>
		private void IsAttributes()
		{
			//获取文本框控件集合
			foreach(Control c in this.Controls)
			{
				if(c is HtmlForm)
				{
					foreach(Control Wc in c.Controls)
					{
						WebControl Ctemp= Wc as WebControl;
						// Only WebControls that are direct children of the form are marked;
						// controls nested inside tables or panels are not reached.
						if(Ctemp!=null)    Ctemp.Attributes.Add("readonly","return false");
					}
				}
			}
		}

		/// <summary>
		/// 提交按钮
		/// 添加/更新数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// Only a DAO return of exactly 1 counts as success; any other value throws so that the
			// catch block alerts.
			int vReturn=-1;

			//取得受理点ID
			int AS_ID=Convert.ToInt32(Request.QueryString["as_id"]);

			DAOWeb_TB_ACCEPTPROC dao=new DAOWeb_TB_ACCEPTPROC();
			
			try
			{
				if (Type=="Add")
				{
					DTOWeb_TB_ACCEPTPROC model=new DTOWeb_TB_ACCEPTPROC();
					//向model导入数据
					model.AP_ProcName =txtProcName.Text.Trim();
					// A blank connection-proc ID is saved as -1. Non-numeric text throws a
					// FormatException, which the catch block turns into an alert.
					model.AP_ConnectionProcID=(txtPID.Text.Trim()=="")?-1:Convert.ToInt32(txtPID.Text.Trim());
					model.AP_ProcUrl=txtProcUrl.Text.Trim();
					model.AP_ConnectionUrl=txtAP_ConnectionUrl.Text;
					model.AS_ID=AS_ID;
					model.AP_ProcNote=txtAP_ProcNote.Text;
					model.AP_Reminded=txtAP_Reminded.Text;
					model.AP_Type=ddl_txtAP_Type.SelectedValue.ToString();
					model.AP_ConnectionProcName=txtConnectionProcName.Text;
					model.CreateUserName=Session["username"].ToString();
					model.CreateTime=System.DateTime.Now;
					model.IsPublic=cbxIspublic.Checked == true?1:0;
					model.DT_ID=Session["orgDn"].ToString();
					vReturn=dao.AddTB_ACCEPTPROC(model);
					if (vReturn== 1)
					{
						// On success, GoToNextPage receives two targets carrying the same as_id:
						// this add page, for entering another record, and the spot's info page.
						// For example, with as_id=7 they are ProcAcceptsAdd.aspx?as_id=7 and
						// ProcAcceptInfo.aspx?as_id=7.
						string script="GoToNextPage('ProcAcceptsAdd.aspx?as_id="+AS_ID+"','ProcAcceptInfo.aspx?as_id="+AS_ID+"')";
						this.AlertMessage("",script);
					}
						
					else throw new Exception("添加失败");
				}
				else if(Type=="Edit")//修改前,加载原事项信息
				{
					// The stored record is reloaded so that fields the form does not edit keep
					// their saved values, including creator, create time, AS_ID and DT_ID.
					DTOWeb_TB_ACCEPTPROC infomodel=dao.GetTB_ACCEPTPROCModel(Convert.ToInt32(Request.QueryString["AP_ID"])); 
					infomodel.AP_ConnectionProcID =(txtPID.Text.Trim()=="")?-1:Convert.ToInt32(txtPID.Text.Trim());
					infomodel.AP_ProcName =txtProcName.Text.Trim();
					infomodel.AP_ProcUrl=txtProcUrl.Text.Trim();
					infomodel.AP_ProcNote=txtAP_ProcNote.Text;
					infomodel.AP_Reminded=txtAP_Reminded.Text;
					infomodel.AP_Type=ddl_txtAP_Type.SelectedValue.ToString();
					infomodel.AP_ConnectionUrl=txtAP_ConnectionUrl.Text;
					infomodel.AP_ConnectionProcName=txtConnectionProcName.Text;
					infomodel.UpdateUserName=Session["username"].ToString();
					infomodel.IsPublic= (cbxIspublic.Checked == true?1:0);
					vReturn=dao.UpdateTB_ACCEPTPROC(infomodel);
					// On success, the alert returns the user to the spot's info list using the
					// AS_ID taken from the query string.
					if (vReturn==1) this.AlertMessage("修改成功!","ProcAcceptInfo.aspx?as_id="+AS_ID.ToString(),false);
					else throw new Exception("修改失败");
				}
				else//非法访问
				{
					// Reached only when Page_Load set neither mode; the redirect target is read
					// from the LogonOutRedirectPage app setting.
					this.AlertMessage("非法访问",ConfigurationSettings.AppSettings["LogonOutRedirectPage"].ToString(),true);
				}
			}
			catch(System.Exception ex)
			{
				// The thrown "add failed" and "update failed" messages, as well as DAO and
				// conversion errors, all end here as a plain alert.
				AlertMessage(ex.Message);
			}
		}
	}
}

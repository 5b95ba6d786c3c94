/*
 * Shows a contact entry form that either accepts a new entry or shows a stored one, chosen by the
 * Status query value. Page_Load reads Status on first load and InitPageUI acts on it: 1 makes the
 * insert button visible, and 2 with an ID loads that record through the DAO so BindEntity can fill
 * the text boxes. On insert, CreateEntity copies the boxes into a new DTO, the DAO stores it and
 * an alert script reports the outcome.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.online_zixun
{
	/// <summary>
	/// online_zixun 的摘要说明。
	/// </summary>
	public class online_zixun : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtTel;
		protected System.Web.UI.WebControls.TextBox txtAddress;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected DataAccess.DAO_LHJ_CONNWORK daoLhjCONNWORK=new DataAccess.DAO_LHJ_CONNWORK();

		protected System.Web.UI.WebControls.TextBox txtTite;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected System.Web.UI.WebControls.Button btnInsert;
		//反馈信息ID
		public string Request_ID
		{
			set
			{
				// The id is kept in view state so it survives postbacks, unlike Status.
				ViewState["_Request_ID"] = value;
			}
			get
			{
				if(this.ViewState["_Request_ID"]!=null)
					return this.ViewState["_Request_ID"].ToString();
				else
					return string.Empty;
			}
		}
		/// <summary>
		/// A plain field set only on the first request, so it is null on postbacks.
		/// </summary>
		private string _Status;

		/// <summary>
		/// 用户请求找参数判断加载控件
		/// </summary>
		public string Status
		{
			set
			{
				_Status = value;
			}
			get
			{
				return _Status;
			}
		}
		/// <summary>
		/// 初始化页面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request so the client check function can cancel the insert postback by
			// returning false.
			btnInsert.Attributes["onClick"]="javascript:return check();";
			if(!this.IsPostBack)
			{
				if(this.Request.QueryString["Status"]!=null
					&&this.Request.QueryString["Status"]!=""
					)
				{
					// Lowercasing leaves the values 1 and 2 unchanged.
					this.Status=this.Request.QueryString["Status"].ToString().ToLower();
					InitPageUI();

				}
			}
		}
		private void InitPageUI()
		{
			// The two checks are independent; Status 2 without a non-blank ID does nothing.
			if(this.Status.Equals("1"))
			{
				btnInsert.Visible=true;
			}
			if(
				this.Status.Equals("2")
			&&this.Request.QueryString["ID"]!=null
				&&this.Request.QueryString["ID"].Trim()!=string.Empty
				)
			{
				//得到资讯列表信息
				Request_ID=this.Request.QueryString["ID"];
				DataCommon.LhjModel.DTO_LHJ_CONNWORK  mDTO_LHJ_CONNWORK=daoLhjCONNWORK.GetDTOLHJ_CONNWORKByID(this.Request_ID);
				this.BindEntity(mDTO_LHJ_CONNWORK);
			}

		}
		/// <summary>
		/// 创建资讯
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		private DataCommon.LhjModel.DTO_LHJ_CONNWORK CreateEntity(DataCommon.LhjModel.DTO_LHJ_CONNWORK obj)
		{
				// Copies the text boxes into the given DTO as typed, without trimming.
				obj.Name=txtName.Text;
				obj.Tel=txtTel.Text;
				obj.Address=txtAddress.Text;
				obj.Email=txtEmail.Text;
				obj.Title=txtTite.Text;
				obj.Content=txtContent.Text;
				return obj;
		}
	

		/// <summary>
		/// 将实体数据模型绑定到页面上
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		private DataCommon.LhjModel.DTO_LHJ_CONNWORK BindEntity(DataCommon.LhjModel.DTO_LHJ_CONNWORK obj)
		{
				txtName.Text=obj.Name;
				txtTel.Text=obj.Tel;
				txtAddress.Text=obj.Address;
				txtEmail.Text=obj.Email;
				txtTite.Text=obj.Title;
				txtContent.Text=obj.Content;
				return obj;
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			// IsValid reflects any validators on the page; when it is false nothing is inserted.
			if(this.Page.IsValid)
			{
				DataCommon.LhjModel.DTO_LHJ_CONNWORK  mDTO_LHJ_CONNWORK=new DataCommon.LhjModel.DTO_LHJ_CONNWORK ();
				mDTO_LHJ_CONNWORK=this.CreateEntity(mDTO_LHJ_CONNWORK);
				int Result=daoLhjCONNWORK.InsertLHJ_CONNWORK(mDTO_LHJ_CONNWORK);
				string sTemp="";
				// A positive result from InsertLHJ_CONNWORK counts as success; each outcome
				// registers its alert under its own key.
				if(Result>0)
				{
					sTemp = "<script language = 'javascript'>";
					sTemp += "alert('" ;
					sTemp += " 添加成功')";
					sTemp += "</script>" ;
					this.Page.RegisterClientScriptBlock("添加成功！",sTemp) ;
				}
				else
				{
					sTemp = "<script language = 'javascript'>";
					sTemp += "alert('" ;
					sTemp += " 添加失败')";
					sTemp += "</script>" ;
					this.Page.RegisterClientScriptBlock("添加失败！",sTemp);
				}
			}
		}
		#endregion
	}
}

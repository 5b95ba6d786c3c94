/*
 * Search form for public information requests. The two radio buttons choose between searching by
 * applicant name and by organization name, and each shows the matching input panel.
 * Query_ServerClick collects the dates, the content text and the chosen name into query values and
 * hands the request to PublicApplyList.aspx with Server.Transfer. On the first load only, the
 * header title is set from the Module and Menu query values.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.InfoOpen
{
	/// <summary>
	/// PublicApplyQuery 的摘要说明。
	/// </summary>
	public class PublicApplyQuery : ParentPage
	{
		#region 属性定义
		protected string SkinPath { get { return this.Skin; } set { this.Skin = value; } }
		#endregion
		protected System.Web.UI.WebControls.TextBox EndDateTime;
		protected System.Web.UI.WebControls.TextBox tbContent;
		protected System.Web.UI.WebControls.RadioButton rbPerson;
		protected System.Web.UI.WebControls.RadioButton rbArtificialPerson; 
		protected System.Web.UI.WebControls.TextBox tbCI_Name;
		protected System.Web.UI.WebControls.TextBox tbCO_Name;
		protected System.Web.UI.HtmlControls.HtmlTableRow trCI_Name;
		protected System.Web.UI.HtmlControls.HtmlTableRow trCO_Name;
		protected System.Web.UI.WebControls.Panel plCI_Name;
		protected System.Web.UI.WebControls.Panel plCO_Name;
		protected System.Web.UI.HtmlControls.HtmlInputButton Query;
		protected System.Web.UI.WebControls.TextBox StartDateTime;
         public head Head1;
         protected string _Title;
		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
        #region 页面加载

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                // Missing values become empty strings before they are passed to SetTitle.
                string Module = (Request.QueryString["Module"] == null ? "" : Request.QueryString["Module"].ToString());
                string Menu = (Request.QueryString["Menu"] == null ? "" : Request.QueryString["Menu"].ToString());

                Head1.SetTitle(Module, Menu);
            }
		}
		#endregion

		#region OnInit
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET WEB 窗体设计器所必需的。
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
			this.rbPerson.CheckedChanged += new System.EventHandler(this.rbPerson_CheckedChanged);
			this.rbArtificialPerson.CheckedChanged += new System.EventHandler(this.rbArtificialPerson_CheckedChanged);
			this.Query.ServerClick += new System.EventHandler(this.Query_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 是否自然人
		/// <summary>
		/// Acts only when the button became checked; unchecking does nothing here, since the other
		/// button's handler does the switching.
		/// </summary>
		private void rbPerson_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.rbPerson.Checked == true)
			{
				this.plCI_Name.Visible = true;//申请人
				this.plCO_Name.Visible = false;//单位名称
			}
		}

		private void rbArtificialPerson_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.rbArtificialPerson.Checked == true)
			{
				this.plCI_Name.Visible = false;
				this.plCO_Name.Visible = true;
			}

		}
		#endregion

		
		#region 主页面查询
		private void Query_ServerClick(object sender, System.EventArgs e)
		{
			string StartDateTime = this.StartDateTime.Text.ToString();
			string EndDateTime = this.EndDateTime.Text.ToString();
			string content = this.tbContent.Text.ToString();
			string CI_Name = "";
			string CO_Name = "";
			// isperson stays empty when neither button is checked, and the list page then leaves
			// its column visibility unchanged. Only the name box of the checked button is sent.
			string isperson = "";
			if(this.rbPerson.Checked == true)
			{
				CI_Name = this.tbCI_Name.Text.ToString();
				isperson = "1";
			}
			if(this.rbArtificialPerson.Checked == true)
			{
				CO_Name = this.tbCO_Name.Text.ToString();
				isperson = "0";
			}

			String s=
				"PublicApplyList.aspx?StartDateTime="+StartDateTime
				+"&EndDateTime="+EndDateTime
				+"&content="+content
				+"&ci_name="+CI_Name
				+"&co_name="+CO_Name
				+"&isperson="+isperson;
			// Server.Transfer runs the list page within this same request, so the browser keeps
			// this page's address, and the list page reads these values through its QueryString.
			Server.Transfer("PublicApplyList.aspx?StartDateTime="+StartDateTime
				+"&EndDateTime="+EndDateTime
				+"&content="+content
				+"&ci_name="+CI_Name
				+"&co_name="+CO_Name
				+"&isperson="+isperson);
		}
		#endregion
	}
}

/*
 * Adds a new title record through the same form fields as LayoutEdit. First load pre-fills the
 * publish time with today's short date, the department from Session["DeptName"] and the parent
 * list from ddlUpper(4). On submit, success_Click builds a DTOWeb_TB_TITLE from the form, the
 * session value orgDn and fixed flag values, then calls Add; an empty parent choice stops with an
 * alert instead.
 */
using System;
using System.Data;
using Common;
using DataCommon;
using DataAccess;
namespace Admin.layout
{
	/// <summary>
	/// LayoutInfo 的摘要说明。
	/// </summary>
	public class LayoutInfo : ParentPage 
	{
		#region 页面控件
		protected System.Web.UI.WebControls.TextBox txtnmae;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtkey;
		protected System.Web.UI.WebControls.RadioButtonList rblKey;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpPublishtime;
		protected System.Web.UI.WebControls.TextBox txtDept;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtBorwsenum;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.TextBox txtExtendmemo1;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.DropDownList ddlupper;
		#endregion
		//定义业务对象,或引用业务对象
		private DAOWeb_TB_Title daowebtbtitle = new DAOWeb_TB_Title();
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
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{
				// ToShortDateString uses the server's current culture, so the pre-filled date
				// format follows it.
				dpPublishtime.Text=System.DateTime.Now.ToShortDateString();
				ddupperbind();
				
				// Session["DeptName"] must already be set; if it is missing, ToString throws
				// NullReferenceException.
				txtDept.Text = Session["DeptName"].ToString() ;
			}
		}
		#region OnInit
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 上级栏目绑定动态数据类
		/// </summary>
		public void ddupperbind()
		{
			// The parent list always comes from ddlUpper(4), not from the query string as in
			// LayoutEdit.
			DataSet ds=daowebtbtitle.ddlUpper(4);
			ddlupper.DataSource=ds;
			ddlupper.DataTextField="ti_name";
			ddlupper.DataValueField="ti_id";
			ddlupper.DataBind();
			// The empty-valued first item is what success_Click treats as no parent chosen.
			ddlupper.Items.Insert(0,new System.Web.UI.WebControls.ListItem("请选择",""));
			

		}
		
		private void InitializeComponent()
		{    
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion

		private void success_Click(object sender, System.EventArgs e)
		{
			int count=0;
			if(this.IsValid)
			{
				DTOWeb_TB_TITLE dt=new DTOWeb_TB_TITLE();
			
				dt.TI_NAME=txtnmae.Text;
				dt.TI_KEY=txtkey.Text;
				dt.TM_ID=1;
				dt.TI_URL=dt.TI_URL;
				// An empty parent shows the alert and skips the save; count stays 0 and is not
				// used afterwards.
				if(ddlupper.SelectedValue=="")
					Response.Write("<script language=javascript>alert('请选择上级栏目')</script>");
				else
				{
					dt.TI_UPPERID=int.Parse(ddlupper.SelectedValue);
					// Session["orgDn"] must hold an integer string, otherwise ToString or
					// int.Parse throws.
					dt.TI_OWNERDTID=int.Parse(Session["orgDn"].ToString());
					dt.TI_NEEDAUDIT="1";
					dt.TI_KIND="2";
					dt.TI_EXTENDVALUE1="1";
					dt.TI_DESC=dt.TI_DESC;
					dt.TI_DELETEFLAG="1";
					dt.TI_CREATETIME=System.DateTime.Now;
					dt.TI_CONTENT="";
					dt.TI_CODE="";
					dt.TI_KEYWORDRELATION=rblKey.SelectedValue;
					dt.TI_PUBLISHTIME=dpPublishtime.Text;
					dt.TI_PUBLISHDEPT=txtDept.Text;
					// These parses depend on the validators checked through IsValid; text that
					// int.Parse can't read throws FormatException.
					dt.TI_SEQUENCE=int.Parse(txtSequence.Text);
					dt.TI_BROWSENUM=int.Parse(txtBorwsenum.Text);
					dt.TI_EXTENDMEMO1=txtExtendmemo1.Text;

					count=daowebtbtitle.Add(dt);
					// Exactly one affected row counts as success and moves to layoutlist.aspx
					// through GoToNextPage on window load; any other count shows the add-failed
					// alert.
					if(count==1)
						Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('','layoutlist.aspx');</script>");
					else
						Response.Write("<script language=javascript>alert('添加失败！');</script>");
				}
			}
		}
	}
}

/*
 * Edits an existing title record named by the str query value, with upperid choosing which parent
 * entries fill the parent drop-down. On first load EditTitleBind copies the stored record into the
 * form and keeps its owner ID in the hidden dt_id field. success_Click builds a new
 * DTOWeb_TB_TITLE from the form, copies TI_URL and TI_DESC from the stored record, sets fixed flag
 * values and saves it with Update.
 */
using System;
using System.Data;
using Common;
using DataCommon;
using DataAccess;
namespace Admin.layout
{
	/// <summary>
	/// LayoutEdit 的摘要说明。
	/// </summary>
	public class LayoutEdit : ParentPage 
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
		#region 所属部门编号
		/// <summary>
		/// Carries the record's owner ID from EditTitleBind to success_Click across the postback.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden dt_id;
		#endregion
		/// <summary>
		/// Order matters: EditTitleBind sets ddlupper.SelectedValue while the list is still empty,
		/// and ASP.NET keeps that value and applies it when ddupperbind calls DataBind, so the
		/// stored parent ends up selected.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{
				EditTitleBind();
				ddupperbind();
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
			string userid=Request.QueryString["upperid"].ToString();
			DataSet ds=daowebtbtitle.ddlUpper(int.Parse(userid));
			ddlupper.DataSource=ds;
			ddlupper.DataTextField="ti_name";
			ddlupper.DataValueField="ti_id";
			ddlupper.DataBind();
			ddlupper.Items.Insert(0,new System.Web.UI.WebControls.ListItem("请选择",""));
		}
		/// <summary>
		/// 绑定所选栏目类
		/// </summary>
		public void EditTitleBind()
		{
			string nameid=Request.QueryString["str"].ToString();
			DataCommon.DTOWeb_TB_TITLE dt=daowebtbtitle.GetModel(int.Parse(nameid));
			ddlupper.SelectedValue=dt.TI_UPPERID.ToString();
			txtnmae.Text=dt.TI_NAME;
			txtkey.Text=dt.TI_KEY;
			rblKey.SelectedValue=dt.TI_KEYWORDRELATION;
			dpPublishtime.Text=dt.TI_PUBLISHTIME;
			txtDept.Text=dt.TI_PUBLISHDEPT;
			txtSequence.Text=dt.TI_SEQUENCE.ToString();
			txtBorwsenum.Text=dt.TI_BROWSENUM.ToString();
			txtExtendmemo1.Text=dt.TI_EXTENDMEMO1;
			dt_id.Value=dt.TI_OWNERDTID.ToString();
		}
		
		private void InitializeComponent()
		{    
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion

		/// <summary>
		/// Runs only when the page validators pass. An empty parent choice stops with an alert
		/// before anything is saved. Fields the form doesn't show are either copied from the stored
		/// record (TI_URL, TI_DESC) or set to fixed values here, so those fixed fields do not keep
		/// their stored values.
		/// </summary>
		private void success_Click(object sender, System.EventArgs e)
		{
			if(this.IsValid)
			{
				DTOWeb_TB_TITLE dt=new DTOWeb_TB_TITLE();
				dt.TI_ID=int.Parse(Request.QueryString["str"].ToString());
			
				dt.TI_NAME=txtnmae.Text;
				dt.TI_KEY=txtkey.Text;
				dt.TM_ID=1;
				DTOWeb_TB_TITLE stored=daowebtbtitle.GetModel(dt.TI_ID);
				dt.TI_URL=stored.TI_URL;
				if(ddlupper.SelectedValue!="")
					dt.TI_UPPERID=int.Parse(ddlupper.SelectedValue);
				else
				{
					Response.Write("<script language=javascript>alert('请选择上级栏目')</script>");
					return;
				}
				// Writes back the owner ID kept in dt_id since the first load.
				dt.TI_OWNERDTID=int.Parse(dt_id.Value);
				dt.TI_NEEDAUDIT="1";
				dt.TI_KIND="2";
				dt.TI_EXTENDVALUE1="1";
				dt.TI_DESC=stored.TI_DESC;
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

				int count=daowebtbtitle.Update(dt);
				// Exactly one affected row counts as success, which calls the client function
				// GoToNextPage for layoutlist.aspx on window load; any other count shows the
				// failure alert.
				if(count==1)
					Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('','layoutlist.aspx');</script>");
				else
					Response.Write("<script language=javascript>alert('修改失败！');</script>");
			}
		}
	}
}

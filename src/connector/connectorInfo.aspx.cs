/*
 * Add-or-edit form for one connector contact. An empty id query parameter means a new record;
 * otherwise init loads the stored record into the fields. Clicking success calls inserValue, which
 * copies the fields into dtoconnector and calls Add or Update. When that call returns 1, the page
 * redirects to connectorList.aspx.
 */
using System;
using DataAccess;
using DataCommon;

namespace Admin.connector
{
	public class connectorInfo : ParentPage
	{
		#region Skin
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin = value;}
		}
		#endregion
		
		DAOWeb_Subject daosubject = new DAOWeb_Subject();
		DTOWeb_TB_CONNECTOR dtoconnector = new DTOWeb_TB_CONNECTOR();
		DAOWeb_TB_CONNECTOR daoconnector = new DAOWeb_TB_CONNECTOR();

		protected System.Web.UI.WebControls.TextBox txtnmae;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.DropDownList ddlconnev;
		protected System.Web.UI.WebControls.DropDownList ddldept;
		protected System.Web.UI.WebControls.Label labtitle;
		protected System.Web.UI.WebControls.TextBox txtuid;
		protected System.Web.UI.WebControls.TextBox txtpass;
		protected System.Web.UI.WebControls.TextBox txttel;
		protected System.Web.UI.WebControls.TextBox txtemail;
		protected System.Web.UI.WebControls.TextBox txtsequence;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidPwd;

		string id
		{
			get
			{
				return Request.QueryString["id"]==null?"":Request.QueryString["id"].ToString();
			}

		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// The department list is bound first so that init can select the stored department
				// in it.
				ddlbind();
				if(id=="")
					labtitle.Text="新增联系人";
				else
				{
					labtitle.Text="修改联系人";
					init();
				}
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
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void ddlbind()
		{
			System.Data.DataSet ds=daosubject.GetAllDept();
			this.ddldept.DataSource=ds;
			this.ddldept.DataTextField="name";
			this.ddldept.DataValueField="dn";
			this.ddldept.DataBind();
		}

		public void init()
		{
			// int.Parse throws if id is not an integer. The loaded DTO replaces the field's
			// initial instance, and inserValue later reuses it for the update.
			dtoconnector=daoconnector.GetModel(int.Parse(id));
			this.txtnmae.Text=dtoconnector.TC_NAME;
			this.txtuid.Text=dtoconnector.TC_UID;
            /**************2005.2.22  单独处理域用户******4**********/
			this.txtpass.Text=dtoconnector.TC_PASSWORD;
			this.txttel.Text=dtoconnector.TC_TEL;
			this.txtemail.Text=dtoconnector.TC_MAIL;
			this.txtsequence.Text=dtoconnector.TC_SEQUENCE.ToString();
			this.ddlconnev.SelectedValue=dtoconnector.TC_CONNEV; 
			this.ddldept.SelectedValue=dtoconnector.SJ_ID.ToString();
            /*****2005.2.22  add***/
			hidPwd.Value=dtoconnector.TC_PASSWORD;
			SetPassWord(dtoconnector.TC_UID);
		}
        /**********************2005.2.22  add*c****************************/
		private void SetPassWord(string Tc_Uid)
		{
			// A separate DAO instance is pointed at the connection string from the
			// Centralism.ConnectionString app setting, and the account lookup uses that
			// connection.
			DataAccess.DAOWeb_TB_CONNECTOR daoCentralism=new DataAccess.DAOWeb_TB_CONNECTOR();
			daoCentralism.ConnctionString=System.Configuration.ConfigurationSettings.AppSettings["Centralism.ConnectionString"] ;
			System.Data.DataSet ds=daoCentralism.GetCentralismUserInfoByAccount(Tc_Uid);
			// When CheckDataSetIsNull returns true, the Password column of the first row replaces
			// the text box value, while hidPwd keeps the value set in init.
			if(CheckDataSetIsNull(ds))
			{
				txtpass.Text=ds.Tables[0].Rows[0]["Password"].ToString();
			}
		}
		public void inserValue()
		{
			dtoconnector.TC_NAME=txtnmae.Text;
			dtoconnector.TC_UID=txtuid.Text;
            //2005.02.23  替换密码
			dtoconnector.TC_PASSWORD=hidPwd.Value ;
			dtoconnector.TC_TEL=txttel.Text;
			dtoconnector.TC_MAIL=txtemail.Text;
			// int.Parse throws a FormatException for empty or non-numeric sequence text.
			dtoconnector.TC_SEQUENCE=int.Parse(txtsequence.Text);
			dtoconnector.TC_CONNEV=this.ddlconnev.SelectedValue.ToString();
			// Both the department's display text and its dn value are stored, and the dn must
			// parse as an int for SJ_ID.
			dtoconnector.TC_ENTITY=this.ddldept.SelectedItem.Text.ToString();
			dtoconnector.SJ_ID=int.Parse(this.ddldept.SelectedValue.ToString());
			// DATECREATED is set to the current time on updates as well as on inserts.
			dtoconnector.DATECREATED=DateTime.Now;
			if(id=="")
			{
				int flog=daoconnector.Add(dtoconnector);
				// A result of 1 redirects. Any other value writes an alert script into the
				// response and stays on the page.
				if(flog==1)
					Response.Redirect("connectorList.aspx");
				else
					Response.Write("<script>alert('添加失败!') </script>");
			}
			else
			{
				dtoconnector.TC_ID=int.Parse(id);
				int flog=daoconnector.Update(dtoconnector);
				if(flog==1)
					Response.Redirect("connectorList.aspx");
				else
					Response.Write("<script>alert('修改失败!') </script>");
			}
		}

		private void success_Click(object sender, System.EventArgs e)
		{
			inserValue();
		}

	}
}

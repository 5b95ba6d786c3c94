/*
 * Edits one column record, chosen by the "str" query value. First load fills the template list,
 * clears Session ti_id and ti_name, stores the account's department in ViewState "dtid", then
 * binds the record's fields, owner department and parent column. Save builds a fresh DTO from the
 * form and rejects four cases: the column as its own parent, a missing template, an empty parent,
 * and, for kind "2", a missing admin department. It then updates and reports success or failure.
 * TI_EXTENDVALUE1 has no input field and travels between requests in ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DataAccess;
using DataCommon;
using System.Xml;
using System.Configuration;


namespace Admin.GovMsg
{
	/// <summary>
	/// editTitle 的摘要说明。
	/// </summary>
	public class EditTitle : Admin.ParentPage
	{
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.TextBox txtnmae;
		protected System.Web.UI.WebControls.DropDownList ddlModelList;
		protected System.Web.UI.WebControls.TextBox txtUrl;
		protected System.Web.UI.WebControls.TextBox txtCode;
		protected System.Web.UI.WebControls.TextBox txtDept;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.WebControls.TextBox txtBorwsenum;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpPublishtime;
		protected System.Web.UI.WebControls.RadioButtonList rblNeedautit;
		protected System.Web.UI.WebControls.RadioButtonList rblDeleteflag;
		protected System.Web.UI.WebControls.RadioButtonList rblextendvalue1;
		protected System.Web.UI.WebControls.TextBox txtExtendmemo1;
		protected System.Web.UI.WebControls.RadioButtonList rblKey;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton selectTitle;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
		private DAOWeb_TB_Title daowebtbtitle = new DAOWeb_TB_Title();
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.TextBox txtkey;
		protected System.Web.UI.WebControls.TextBox txtDeptId;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectDept;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		public string strTI_EXTENDVALUE1;

		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{			
			// 在此处放置用户代码以初始化页面
			IsSession();
			if(!Page.IsPostBack)
			{
				ddlModel();
				Session["ti_id"]=null;
				Session["ti_name"]=null;
				if (IsAdmin()) 
				{
					// Both branches store orgDn, so the "1" checks later take the SelectDept path
					// only when orgDn is itself "1".
					ViewState["dtid"]=Session["orgDn"].ToString();
					SelectDept.Visible=true;
				}
				else
				{
					txtDeptId.Text=Session["DeptName"].ToString();
					txtDeptId.Width=175;
					txtDeptId.Enabled=false;
					SelectDept.Visible=false;
					ViewState["dtid"]=Session["orgDn"].ToString();
				}
				EditTitleBind();
				//防止用户按ENTER提交表单
				success.Attributes.Add("onclick","add();");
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

		//初始化模板下拉列表
		public void ddlModel()
		{
			DataSet ds=daowebtbtitle.ddlModel();
			ddlModelList.DataSource=ds.Tables[0];
			ddlModelList.DataValueField="tm_id";
			ddlModelList.DataTextField="tm_name";
			ddlModelList.DataBind();

			// The prompt item has an empty value, which success_Click rejects as no template
			// chosen.
			ddlModelList.Items.Insert(0,new ListItem("请选择模板","") );

		}

		
		//绑定数据
		public void EditTitleBind()
		{	
			string id=Request.QueryString["str"].ToString();
			DTOWeb_TB_TITLE dto=daowebtbtitle.GetModel(int.Parse(id));
			
			//绑定 
			txtnmae.Text=dto.TI_NAME;
			txtkey.Text=dto.TI_KEY;
			this.rblKey.SelectedValue=dto.TI_KEYWORDRELATION;
			// A TM_ID of -1 leaves the prompt item selected.
			if(dto.TM_ID.ToString()!="-1" ) ddlModelList.SelectedValue=dto.TM_ID.ToString();
			this.txtCode.Text=dto.TI_CODE;
			this.txtUrl.Text=dto.TI_URL;			
			this.dpPublishtime.Text=dto.TI_PUBLISHTIME;
			this.txtDept.Text=dto.TI_PUBLISHDEPT;
			this.txtSequence.Text=dto.TI_SEQUENCE.ToString();
			this.txtBorwsenum.Text=dto.TI_BROWSENUM.ToString();
			this.rblNeedautit.SelectedValue=dto.TI_NEEDAUDIT.ToString(); 
			this.rblDeleteflag.SelectedValue=dto.TI_DELETEFLAG;
			// Kind "1" checks Radio1 and leaves the owner department unbound. Any other kind
			// checks Radio2 and shows the owner. For non-admins, dtid is then replaced by
			// TI_OWNERDTID so that save writes the stored owner back.
			string kind=dto.TI_KIND;
			if(kind=="1") Radio1.Checked=true; //if=="1"  内部
			else
			{
				Radio2.Checked=true;
				if(ViewState["dtid"].ToString()=="1")  //if="1"  账户为管理员
				{
					SelectDept.SelectedValue=dto.TI_OWNERDTID.ToString(); 
					SelectDept.SelectedText=GetDeptName(dto.TI_OWNERDTID.ToString());
				}
				else
				{
					txtDeptId.Text=GetDeptName(dto.TI_OWNERDTID.ToString());
					ViewState["dtid"]=dto.TI_OWNERDTID.ToString();
				}
			}
			

			strTI_EXTENDVALUE1=dto.TI_EXTENDVALUE1;
			// Nothing on the form holds this value, so success_Click copies it back from ViewState
			// unchanged.
			ViewState["TI_EXTENDVALUE1"]=dto.TI_EXTENDVALUE1;
			this.txtExtendmemo1.Text=dto.TI_EXTENDMEMO1;
			this.txtContent.Text=dto.TI_CONTENT;
			InitialParent(dto.TI_UPPERID.ToString());
		}
		/// <summary>
		/// Queries the organisation service at OrgServiceUrl and returns the first child's "name"
		/// attribute, or "" when the root has no children.
		/// </summary>
		public string GetDeptName(string deptCode)
		{
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
			XmlNode node;
			obdeza.orgService.OrgService osAdmin=new obdeza.orgService.OrgService();
			osAdmin.Url = ConfigurationSettings.AppSettings["OrgServiceUrl"].ToString();
			xmlDoc.LoadXml(osAdmin.getOrgInfo(deptCode).OuterXml);
			node=xmlDoc.DocumentElement;
			if (node.ChildNodes.Count>0)
			{
				XmlNode curNode=node.ChildNodes[0];
				string deptname=curNode.Attributes["name"].Value;
				return deptname;
			}
			return "";
		}

		private void InitialParent(string upperId)
		{
			// Parent id 0 is the root, shown with a fixed label and no lookup; any other id is
			// expected to match a column row.
			if(upperId=="0"){
					this.selectTitle.SelectedValue="0";
					this.selectTitle.SelectedText="政府信息公开";
			}else
			{
				DataSet ds= daowebtbtitle.GetID(upperId);
				DataRow dr=ds.Tables[0].Rows[0];
				if(!dr.IsNull("ti_id")) selectTitle.SelectedValue=dr["ti_id"].ToString();
				if(!dr.IsNull("ti_name")) selectTitle.SelectedText=dr["ti_name"].ToString();	
			}
		}
		
		//修改
		private void success_Click(object sender, System.EventArgs e)
		{
			if (IsValid)
			{
				// Because the DTO is new, fields the form does not set keep their defaults when
				// passed to Update, such as TI_OWNERDTID for any kind other than "2".
				DTOWeb_TB_TITLE dto=new DTOWeb_TB_TITLE();
				
				dto.TI_ID=int.Parse(Request.QueryString["str"].ToString());
				dto.TI_NAME=txtnmae.Text;
				dto.TI_KEY=txtkey.Text;

				// Blocks self-parenting; for example, editing column 12 and choosing 12 as parent
				// stops here with an alert.
				if(this.selectTitle.SelectedValue==dto.TI_ID.ToString())
				{Response.Write("<script language=javascript>alert('不能添加自己为上级!')</script>");return;}
				
				if(this.selectTitle.SelectedValue!="" && this.selectTitle.SelectedValue!=null)
					dto.TI_UPPERID=int.Parse(this.selectTitle.SelectedValue);	

				if(ddlModelList.SelectedValue!=""&&ddlModelList.SelectedValue!=null)
					dto.TM_ID=int.Parse(this.ddlModelList.SelectedValue);
				else
				{Response.Write("<script language=javascript>alert('请选择模板')</script>");return;}
				
				dto.TI_KEYWORDRELATION=this.rblKey.SelectedValue;
				dto.TI_URL=this.txtUrl.Text;
				dto.TI_CODE=this.txtCode.Text;	
				dto.TI_PUBLISHTIME=this.dpPublishtime.Text;
				dto.TI_PUBLISHDEPT=this.txtDept.Text;
				dto.TI_SEQUENCE=int.Parse(txtSequence.Text);
				dto.TI_BROWSENUM=int.Parse(txtBorwsenum.Text);
				dto.TI_NEEDAUDIT=rblNeedautit.SelectedValue;
				dto.TI_DELETEFLAG=rblDeleteflag.SelectedValue;
				dto.TI_KIND=Request.Form["rblKind"].ToString();
				strTI_EXTENDVALUE1=(string)ViewState["TI_EXTENDVALUE1"];
				dto.TI_EXTENDVALUE1=strTI_EXTENDVALUE1;
				dto.TI_EXTENDMEMO1=txtExtendmemo1.Text;
				dto.TI_CONTENT=this.txtContent.Text;

				// A blank parent text aborts the save. TI_UPPERID is then set again from the
				// selected value, overriding the earlier assignment.
				if(selectTitle.SelectedText.Trim()=="")
				{Response.Write("<script language=javascript>alert('请选择上级栏目')</script>");return;}

				dto.TI_UPPERID=int.Parse(selectTitle.SelectedValue);

				if(Request.Form["rblKind"].ToString()=="2")  //if=="2"  外部
				{
					// Admins must pick a department through SelectDept; other accounts save the id
					// held in dtid.
					if(ViewState["dtid"].ToString()=="1")  //if="1"  账户为管理员
					{
						if(SelectDept.SelectedText==""||SelectDept.SelectedText==null)
						{
							Response.Write("<script language=javascript>alert('请选择部门')</script>");
							return;
						}
						dto.TI_OWNERDTID=int.Parse(SelectDept.SelectedValue);
					}
					else
						dto.TI_OWNERDTID=int.Parse(ViewState["dtid"].ToString());
				}

				// Success means exactly one row updated. The script then runs on window load and
				// moves on to TitleList.aspx.
				int cnt = daowebtbtitle.Update(dto);
				if (cnt==1)
					Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','TitleList.aspx');</script>");
				else
					Response.Write("<script language=javascript>alert('修改失败！');</script>");
			}
		}

	}
}

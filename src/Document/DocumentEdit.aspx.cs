/*
 * Serves a web form that edits an existing document chosen by the query-string value "str", along
 * with its extension row and its attachments. On the first load Page_Load sets admin or department
 * mode in ViewState["dtid"]. EditBind then fills the form from the stored record, and
 * GetContentPubattach binds the attachment list. On the button click update writes the record.
 * Only when update returns 1 does upload add new files, updateConnect rewrite the extension row
 * and GetAttachmentsToRemove delete the checked attachments and rebind the list. Each step parses
 * "str" as an int, so a missing or non-numeric value throws.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using Beyondbit.CService.WebControls;
using DataCommon;
using System.Xml;

namespace Admin.Document
{
	/// <summary>
	/// DocumentEdit 的摘要说明。
	/// </summary>
	public class DocumentEdit : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox txtnmae;
		protected System.Web.UI.WebControls.TextBox txtkey;
		protected System.Web.UI.WebControls.RadioButtonList rblKey;
		protected System.Web.UI.WebControls.DropDownList ddllDept;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPdate;
		protected System.Web.UI.WebControls.TextBox txtSource;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectTiele;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.WebControls.TextBox txtBorwsenum;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.Repeater rpList;
		private DataAccess.DAOWeb_TB_Info daoweb=new DataAccess.DAOWeb_TB_Info();
		protected System.Web.UI.WebControls.DropDownList ddlmodel;
		protected System.Web.UI.WebControls.TextBox txtselect;
		private DataAccess.DAOWeb_TB_InfoAttach DAOinfoattach=new DataAccess.DAOWeb_TB_InfoAttach();
		private DataCommon.DTOWeb_TB_InfoAttach DTOinfoattach=new DataCommon.DTOWeb_TB_InfoAttach();
		/// <summary>
		/// The record DTO is a page field. EditBind fills it on the first load; update, on a later
		/// postback with a fresh page object, sets the fields it saves before calling Update.
		/// </summary>
		private DataCommon.DTOWeb_TB_Info dto=new DataCommon.DTOWeb_TB_Info();
		protected System.Web.UI.WebControls.TextBox txtDeptId;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectDept;
		private DataCommon.DTOWeb_TB_INFOEXTEND dtoinfoextend=new DataCommon.DTOWeb_TB_INFOEXTEND();
		private DataAccess.DAOWeb_TB_INFOEXTEND daoinfoextend=new DataAccess.DAOWeb_TB_INFOEXTEND();
		private DataSet dataset = new DataSet();
		protected System.Web.UI.WebControls.TextBox txtievalue;
		protected System.Web.UI.WebControls.TextBox txtiepubtitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
	
		protected string SkinPath
		{
			get { return Skin;}
			set { Skin=value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			//判断用以获取用户提交信息的类是否为页面中的SelectButton控件赋值
			SelectTiele.SelectFunction="test";
			AjaxPro.Utility.RegisterTypeForAjax(typeof(WebUI.Common.AjaxMethod));

			if(Session["orgDn"]==null)
			{
				Response.Redirect("../index.aspx");
			}
			if (!IsPostBack)
			{
				// ViewState["dtid"] must be set here, before EditBind, which reads it to decide
				// how to show the department.
				if(IsAdmin())
				{	
					//当超级管理员登录系统时，给部门赋隐藏文本框一个值
					this.ViewState["dtid"]="1";
					SelectDept.Visible=true;
					txtDeptId.Visible=false;
				}	
			
				else
				{
					txtDeptId.Visible=true;
					txtDeptId.Enabled=false;
					SelectDept.Visible=false;
					this.ViewState["dtid"]=Session["orgDn"].ToString();
					ddlmodel.Visible=false;
					// These fixed selector values are replaced by the record's own column when
					// InitialParent, called from EditBind, finds non-null ti_id and ti_name.
					SelectTiele.SelectedText="各委办局文件";
					SelectTiele.SelectedValue="1245";
					SelectTiele.Enabled=false;
				}

				//绑定要修改的记录信息
				EditBind();
				Session["ti_id"]="1242";
				Session["ti_name"]="政府文件";
				// The attachment list is bound only on the first load; GetAttachmentsToRemove
				// rebinds it after deletions.
				GetContentPubattach();
				success.Attributes.Add("onclick","add();");
			
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
		public void EditBind()
		{
			//获取要修改文章的ID值
			string id=Request.QueryString["str"].ToString();
			
			//获取要修改的记录的信息
			dto=daoweb.GetModel(int.Parse(id));
			// The extension row is loaded with the same id. Its IE_SUBTITLE and IE_VALUE are
			// converted with ToString, so a null model or a null field there throws.
			dtoinfoextend=daoinfoextend.GetModel(int.Parse(id));
			txtiepubtitle.Text=dtoinfoextend.IE_SUBTITLE.ToString();
			txtievalue.Text=dtoinfoextend.IE_VALUE.ToString();
			//给页面里面的具体的控件赋值
			txtnmae.Text=dto.IN_TITLE;
			txtkey.Text=dto.IN_KEY;
			string k=dto.IN_KEYWORDRELATION;
			// An empty or null keyword relation leaves the radio list at its default instead of
			// assigning a value it cannot match.
			if(k!=""&&k!=null)
				rblKey.SelectedValue=k;
			// A department id of 0 counts as unset and leaves the department controls as Page_Load
			// left them.
			if(dto.IN_PUBLISHDTID!=0)
			{
				if(this.ViewState["dtid"].ToString()=="1")
				{
					SelectDept.SelectedValue=dto.IN_PUBLISHDTID.ToString();
					SelectDept.SelectedText=GetDeptName(dto.IN_PUBLISHDTID.ToString());
				}
				else
				{
					txtDeptId.Text=GetDeptName(dto.IN_PUBLISHDTID.ToString());
					// In department mode ViewState is replaced with the record's own department,
					// for example 305 becomes "305", so update later saves that value back
					// unchanged.
					this.ViewState["dtid"]=dto.IN_PUBLISHDTID.ToString();
				}
			}
			DPdate.Text=dto.IN_SHOWTIME;
			txtSource.Text=dto.IN_SOURCE;
			InitialParent(dto.TI_ID.ToString());
			txtSequence.Text=dto.IN_SEQUENCE.ToString();
			txtBorwsenum.Text=dto.IN_BROWSENUM.ToString();
			txtContent.Text=dto.IN_CONTENT;
			
		}
		/// <summary>
		/// description:获取对应发布部门编号的部门的实际名称
		/// <param name="deptCode">部门编码</param>
		/// <returns>部门的实际名称</returns>
		/// </summary>
		public string GetDeptName(string deptCode)		
		{
			XmlDocument xd = new XmlDocument();
			XmlNode xn;
			obdeza.orgService.OrgService os = new obdeza.orgService.OrgService();
			// The service address comes from the OrgServiceUrl app setting; a missing key makes
			// ToString throw.
			os.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrl"].ToString();
			xd.LoadXml(os.getOrgInfo(deptCode).OuterXml);
			xn = xd.DocumentElement;
			
			// Only the first child of the returned root is read, and its name attribute is
			// returned. A root with no children yields "", which shows as a blank department name.
			if(xn.ChildNodes.Count > 0)
			{
				XmlNode xn1 = xn.ChildNodes[0];
				string deptnames = xn1.Attributes["name"].Value;
				return deptnames;
			}
			else
			return "";
		}
		/// <summary>
		/// 取出页面的附件信息
		/// </summary>
		private void GetContentPubattach()
		{
			DataAccess.DAOWeb_TB_InfoAttach dao=new DataAccess.DAOWeb_TB_InfoAttach();

			//通过文章的ID来查找文章的附件
			DataSet dsPicUrl=dao.selectIN_ID(Convert.ToInt32(Request.QueryString["str"].ToString()));

			//判断返回的结果集是否为null以及结果集的记录数是否大于0
			if(dsPicUrl!=null&&dsPicUrl.Tables[0].Rows.Count>0)
			{
				// Three display columns are added before binding. No is the 1-based position, and
				// Type is the last three characters of IA_FILENAME; for example "plan.doc" gives
				// "doc", while a name shorter than three characters makes Substring throw.
				dsPicUrl.Tables[0].Columns.Add("No");
				dsPicUrl.Tables[0].Columns.Add("Type");
				dsPicUrl.Tables[0].Columns.Add("Kind");
				for(int i=0;i<dsPicUrl.Tables[0].Rows.Count;i++)
				{
					//将结果集里面的附件顺序号赋给附件编号
					dsPicUrl.Tables[0].Rows[i]["No"]=(i+1).ToString();
					string picurl=dsPicUrl.Tables[0].Rows[i]["IA_FILENAME"].ToString();
					//获取附件的类型
					dsPicUrl.Tables[0].Rows[i]["Type"]=picurl.Substring(picurl.Length-3,3);
				}
					rpList.DataSource=dsPicUrl.Tables[0];	
					rpList.DataBind();
			}
		}

		/// <summary>
		/// 获取操作文章所属栏目的ID值和栏目的名字
		/// </summary>
		private void InitialParent(string upperId)
		{
			DataAccess.DAOWeb_TB_Title dao=new DataAccess.DAOWeb_TB_Title();

			//根据upperId查找栏目的记录信息
			DataSet ds=dao.GetID(upperId);
			// Only the first row is used, so an empty result makes Rows[0] throw.
			DataRow dr=ds.Tables[0].Rows[0];
			if(!dr.IsNull("ti_id"))
				SelectTiele.SelectedValue=dr["ti_id"].ToString();
			if(!dr.IsNull("ti_name"))
				SelectTiele.SelectedText=dr["ti_name"].ToString();
		}

		/// <summary>
		/// 删除附件的操作
		/// </summary>

		private void GetAttachmentsToRemove()
		{
			ArrayList r=new ArrayList();
			for(int j=0;j<rpList.Items.Count;j++)
			{
				//判断附件列表中是否已经选中删除的CheckBox
				CheckBox chk=(CheckBox)rpList.Items[j].FindControl("del");
				// A checked "del" box deletes the attachment whose id is in that row's hidden
				// "IA_ID" field. Each deletion runs at once, with one call per row.
				if(chk.Checked)
				{
					//获取附件相对应的栏目附加编号的记录
					HtmlInputHidden ho=(HtmlInputHidden)rpList.Items[j].FindControl("IA_ID");
					//根据栏目附加编号删除相应的记录
					DAOinfoattach.DeleteIA_ID(int.Parse(ho.Value));
				}
			}
			//执行删除文章附件的操作后，重新显示文章附件的显示列表
			GetContentPubattach();
		}

		private void success_Click(object sender, System.EventArgs e)
		{
			//定义修改文章信息成功与否的值
			int k=update();

			//如果修改操作成功，则执行下一步操作
			if(k==1)
			{
				// These run only after update returned 1, and in this order: new files are added
				// before checked old ones are removed, and the list is rebound last.
				upload();
				updateConnect();
				//删除文章附件的操作
				GetAttachmentsToRemove();

				//重定向到要修改的文章的列表页面
				this.Page.RegisterStartupScript("gg","<script language=javascript>GoToNextPage('','DocumentList.aspx');</script>");
			}
			else
			{
				// Any result other than 1 shows the same failure alert, including the 0 from a
				// failed owner check or a missing department.
				Response.Write("<script language=javascript>alert('修改失败！');</script>");
			}	
		}

		public int update()
		{	
			string id=Request.QueryString["str"].ToString();
			// A non-admin may save only a record whose stored department, as text, equals
			// Session["orgDn"], for example stored 305 and session "305"; otherwise 0 is returned
			// before any form field is read.
			if(!IsAdmin() && daoweb.GetModel(int.Parse(id)).IN_PUBLISHDTID.ToString()!=Session["orgDn"].ToString())
			{
				return 0;
			}
			dto.IN_ID=int.Parse(id);
			dto.IN_TITLE=txtnmae.Text;
			dto.IN_KEY=txtkey.Text;
			dto.IN_KEYWORDRELATION=rblKey.SelectedValue;
			dto.IN_SHOWTIME=DPdate.Text;
			
			//取得所选日期为操作文档的日期
			dto.IN_INPUTTIME=System.DateTime.Parse(DPdate.Text);
			dto.IN_PUBLISHTIME=System.DateTime.Parse(DPdate.Text);
			dto.IN_SOURCE=txtSource.Text;

			//所属栏目取所选择的栏目
            dto.TI_ID=int.Parse(SelectTiele.SelectedValue);

			//新闻的类别定为左下方的new
			dto.TM_ID=23;

			dto.IN_SEQUENCE=int.Parse(txtSequence.Text);
			dto.IN_BROWSENUM=int.Parse(txtBorwsenum.Text);
			dto.IN_CONTENT=txtContent.Text;
			if(this.ViewState["dtid"].ToString()=="1")
			{	
				//发布信息时没有选择发布部门的信息
				if(SelectDept.SelectedText==""||SelectDept.SelectedText==null)
				{
					Response.Write("<script language=javascript>alert('请选择部门')</script>");								
					return 0;
				}
				else
				{
					dto.IN_PUBLISHDTID=int.Parse(SelectDept.SelectedValue);
				}
			}	
			
			else
			{
				dto.IN_PUBLISHDTID=int.Parse(this.ViewState["dtid"].ToString());
			}
			// success_Click treats only a return of exactly 1 from daoweb.Update as success.
			int flag=daoweb.Update(dto);
			return flag;
		
		}

		/// <summary>
		/// 上传新的附件信息
		/// </summary>
		public void upload()
		{
			//判断要增加的附件的资源包含的信息的数量是否大于0
			if(MultiFileUpload1.Files.Count>0)
			{	
				//如果大于0，添加附件的记录
				for(int i=0;i<MultiFileUpload1.Files.Count;i++)
				{
					//获取要添加附件的文章的编号
					DTOinfoattach.IN_ID=int.Parse(Request.QueryString["str"].ToString());
					DTOinfoattach.IA_FILENAME=new PublicMethod().Split(MultiFileUpload1.Files[i].FileName);
					DTOinfoattach.IA_NAME=MultiFileUpload1.Files[i].CustomName;
					DTOinfoattach.IA_PATH=System.DateTime.Now.ToString();
					System.IO.Stream fs;
					int iFilesize;
					fs=MultiFileUpload1.Files[i].PostedFile.InputStream;
					iFilesize=MultiFileUpload1.Files[i].PostedFile.ContentLength;
					byte[] arr=new byte[iFilesize];
					System.IO.Stream stream=fs;
					stream.Read(arr,0,iFilesize);
					DTOinfoattach.IA_CONTENT=arr;
					// A failing Add here is not caught, so the exception ends the click handler
					// before updateConnect and the deletions run.
					DAOinfoattach.Add(DTOinfoattach);
				}
			}
		}
		//修改操作
		public int updateConnect()
		{	
			dtoinfoextend.IN_ID=int.Parse(Request.QueryString["str"].ToString());
			dtoinfoextend.IE_SUBTITLE=txtiepubtitle.Text.ToString();
			dtoinfoextend.IE_VALUE=txtievalue.Text.ToString();
			// success_Click ignores this return value.
			int flag=daoinfoextend.Update(dtoinfoextend);
			return flag;
		}

		
	}
}

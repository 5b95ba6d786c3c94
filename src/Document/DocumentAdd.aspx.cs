/*
 * Serves a web form that creates a document record, then one extension row and zero or more
 * attachment rows, all keyed by the new record's id. Page_Load runs first on every request. It
 * sends visitors without Session["orgDn"] back to the index page. On the first load it also picks
 * admin or department mode and stores that choice in ViewState["dtid"]. The button click calls
 * insert, which reads the form and ViewState["dtid"] and returns 1, 0 or -1; only 1 moves the
 * browser on to the list page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using Beyondbit.CService.WebControls;
using DataCommon;

namespace Admin.Document
{
	/// <summary>
	/// DocumentAdd 的摘要说明。
	/// </summary>
	public class DocumentAdd : ParentPage
	{
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.TextBox txtnmae;
		protected System.Web.UI.WebControls.TextBox txtkey;
		protected System.Web.UI.WebControls.RadioButtonList rblKey;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.WebControls.TextBox txtBorwsenum;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPdate;
		protected System.Web.UI.WebControls.TextBox txtSource;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectTiele;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
		protected System.Web.UI.WebControls.DropDownList ddlmodel;
		protected System.Web.UI.WebControls.TextBox txtselect;
		/// <summary>
		/// Data access objects and the attachment DTO are page fields, so each request builds fresh
		/// ones. DTOinfoattach is refilled and reused for every uploaded file within one insert
		/// call.
		/// </summary>
		private DataAccess.DAOWeb_TB_Info daoweb=new DataAccess.DAOWeb_TB_Info();
		protected System.Web.UI.WebControls.TextBox txtDeptId;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectDept;
		private DataCommon.DTOWeb_TB_InfoAttach DTOinfoattach=new DataCommon.DTOWeb_TB_InfoAttach();
		private DataAccess.DAOWeb_TB_InfoAttach DAOinfoattach=new DataAccess.DAOWeb_TB_InfoAttach();
		private DataSet dataset = new DataSet();
		private DataAccess.DAOWeb_TB_INFOEXTEND daoinfoextend=new DataAccess.DAOWeb_TB_INFOEXTEND();
		private DataCommon.DTOWeb_TB_INFOEXTEND dtoinfoextend=new DataCommon.DTOWeb_TB_INFOEXTEND();
		protected System.Web.UI.WebControls.TextBox txtievalue;
		protected System.Web.UI.WebControls.TextBox txtiesubtitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
	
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

			// Response.Redirect ends the response by default, so the rest of the load does not run
			// for a visitor with no organisation in session.
			if(Session["orgDn"]==null)
			{
				Response.Redirect("../index.aspx");
			}
			if (!IsPostBack)
			{
				//初始化操作时间为当天
				DPdate.Text=System.DateTime.Now.ToShortDateString();

				success.Attributes.Add("onclick","add();");

				//如果超级管理员登录系统进行文档的发布，则车标领导信息的部门显示为选择
				if(IsAdmin())
				{		
					
					// The string "1" marks admin mode; insert checks for exactly this value to
					// require a chosen department instead of using the session value.
					this.ViewState["dtid"]="1";

					SelectDept.Visible=true;
				}	
			
				else
				{
					txtDeptId.Text=Session["DeptName"].ToString();

					txtDeptId.Visible=true;

					txtDeptId.Enabled=false;

					SelectDept.Visible=false;

					ddlmodel.Visible=false;

					SelectTiele.SelectedText="各委办局文件";

					SelectTiele.SelectedValue="1245";

					SelectTiele.Enabled=false;

					// In department mode ViewState keeps the session's organisation value, which
					// insert later parses as an int for IN_PUBLISHDTID, so it must be numeric
					// text.
					this.ViewState["dtid"]=Session["orgDn"].ToString();
					
				}

				//初始化获取新添加的文档的
                Session["ti_id"]="1242";

				Session["ti_name"]="政府文件";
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

		private void success_Click(object sender, System.EventArgs e)
		{	
			//判断添加操作执行成功还是失败
			int strSuccess=insert();

			//如果返回值为1，则执行添加操作成功，并执行其他的操作
			if(strSuccess==1)
			{
				// The navigation call is emitted as a startup script, so it runs in the browser
				// after the postback page has loaded.
				this.Page.RegisterStartupScript("gg","<script language=javascript>GoToNextPage('DocumentAdd.aspx','DocumentList.aspx');</script>");     
			}

			//如果返回值为-1，则显示添加不成功
			else
			{
				// Reached for both 0 and -1; on 0 insert has already written the department
				// prompt, so the browser gets two alerts.
				Response.Write("<script language=javascript>alert('添加失败！');</script>");
			}		
		}

		//添加操作
		public int insert()
		{
			//添加前认证表格类型
			DTOWeb_TB_Info dto = new DTOWeb_TB_Info();

			//如果页面验知成功，则执行添加操作
			if(Page.IsValid)
			{	
			dto.IN_TITLE=txtnmae.Text;
			dto.IN_KEY=txtkey.Text;
			dto.IN_KEYWORDRELATION=rblKey.SelectedValue;
			dto.IN_SHOWTIME=DPdate.Text;
			dto.IN_INPUTTIME=System.DateTime.Now;
			dto.IN_PUBLISHTIME=System.DateTime.Now;
			dto.IN_SOURCE=txtSource.Text;
			// int.Parse throws FormatException on empty or non-numeric text, for example "" from
			// an empty selector, and nothing in this method catches it, so the click fails before
			// any row is written.
			dto.TI_ID=int.Parse(SelectTiele.SelectedValue);
			dto.TM_ID=23;
			// Sequence and browse count come straight from text boxes: "12" becomes 12, while
			// "12a" throws before any database call.
			dto.IN_SEQUENCE=int.Parse(txtSequence.Text);
			dto.IN_BROWSENUM=int.Parse(txtBorwsenum.Text);
			dto.IN_CONTENT=txtContent.Text;

			//当超级管理员登录系统进行文档的发布时，获取覆以文档发布的部门
			if(this.ViewState["dtid"].ToString()=="1")
			{	
				//发布信息时没有选择发布部门的信息
				if(SelectDept.SelectedText==""||SelectDept.SelectedText==null)
				{
					Response.Write("<script language=javascript>alert('请选择部门')</script>");								
					// Returning 0 stops before daoweb.Add, so no partial record exists when the
					// admin has not chosen a department.
					return 0;
				}
				else
				{
					dto.IN_PUBLISHDTID=int.Parse(SelectDept.SelectedValue);
				}
			}
			//其他用户登录系统发布文档时，将发布部门赋给部门取值隐藏的文本框
			else
			{
				// Department mode parses the value stored at first load; for example "305" gives
				// IN_PUBLISHDTID 305.
				dto.IN_PUBLISHDTID=int.Parse(this.ViewState["dtid"].ToString());
			}
				//添加操作前获取发布文章的类型，以获取最新添加的记录信息
				DataSet ds=daoweb.Add(dto);

				//判断操作是否执行成功
				if (PublicMethod.isDSExists(ds))
				{
					//向添加文章的csid里面赋值
					int csid=(int.Parse(ds.Tables[0].Rows[0][0].ToString()));
					// The new id is read from the first cell of the first table that daoweb.Add
					// returns. It links the extension row and each attachment to the record.
					dtoinfoextend.IN_ID=csid;
					dtoinfoextend.IE_VALUE=txtievalue.Text.ToString();
					dtoinfoextend.IE_SUBTITLE=txtiesubtitle.Text.ToString();
					// The extension row is written before any attachment, so a later -1 from an
					// attachment still leaves the record and the extension row saved.
					daoinfoextend.Add(dtoinfoextend);
					//判断添加操作是否有附件的操作
						if(MultiFileUpload1.Files.Count>0)
						{	
							//如果有附件的操作，则循环添加文章的附件							
							for(int i=0;i<MultiFileUpload1.Files.Count;i++)
							{

								DTOinfoattach.IN_ID=csid;
								DTOinfoattach.IA_FILENAME=new PublicMethod().Split(MultiFileUpload1.Files[i].FileName);
								DTOinfoattach.IA_NAME=MultiFileUpload1.Files[i].CustomName;
								// IA_PATH holds the current date and time as text, not a file
								// location.
								DTOinfoattach.IA_PATH=System.DateTime.Now.ToString();
							
								System.IO.Stream fs;
								int iFilesize;
								fs=MultiFileUpload1.Files[i].PostedFile.InputStream;
								iFilesize=MultiFileUpload1.Files[i].PostedFile.ContentLength;
								// The buffer is sized from ContentLength; for example a 2048-byte
								// upload gets a 2048-byte array filled from the request stream.
								byte[] arr=new byte[iFilesize];
								System.IO.Stream stream=fs;
                                //将返回的文章附件以二进制的形式保存下来
								stream.Read(arr,0,iFilesize);
								DTOinfoattach.IA_CONTENT=arr;
								try
								{
									DAOinfoattach.Add(DTOinfoattach);
								}
								catch(Exception)
								{
									// The first failing attachment ends the loop, so the files
									// after it are not stored, while earlier files and the record
									// remain.
									return -1;
								}
							}
						}
					}
				else
					return -1;
			 }
			return 1;			
		}
	}
}

/*
 * Adds a mailbox record from a form and can store one uploaded file as its attachment. On the
 * first request the category selector is pre-filled from the categoryId and categoryName query
 * values. On the add button's click the code checks that a category is chosen, builds a
 * DTOWeb_Mailbox from the form fields and saves it with mailboxDao.Add. The int returned by Add
 * goes to ProcessAttachment as the attachment's TABLEID. Any exception along that path ends in a
 * failure alert, and success redirects to MailboxList.aspx for the same category.
 */
using System;
using System.Web;
using System.IO;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.UploadControl;
using Beyondbit.CService.WebControls.SelectControl;
using DataAccess;
using DataCommon;

namespace Admin.MailManage
{
	public class AddMailboxWithoutFrame : AbstractPage
	{
		protected System.Web.UI.WebControls.TextBox tbName;
		/// <summary>
		/// The data access objects are created with each page instance; mailboxDao writes the
		/// mailbox row and attachDao writes the related attachment row.
		/// </summary>
		private DAOWeb_Mailbox mailboxDao=new DAOWeb_Mailbox();
		private DAOWeb_Pubattach attachDao=new DAOWeb_Pubattach();
		protected System.Web.UI.WebControls.RequiredFieldValidator validatorName;
		protected System.Web.UI.WebControls.TextBox tbNameId;
		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		protected System.Web.UI.WebControls.TextBox tbDept;
		protected System.Web.UI.WebControls.TextBox tbDeptId;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lbCategoryIsNull;
		protected System.Web.UI.WebControls.TextBox tbPosition;
		protected System.Web.UI.WebControls.TextBox tbSequence;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button BtnAdd;
		protected System.Web.UI.HtmlControls.HtmlTextArea taJob;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbCategory;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload Attacher;
		protected System.Web.UI.HtmlControls.HtmlTextArea taResume;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The selector is filled from the query string only on the first request, so a
			// postback does not overwrite the current selection with query values.
			if(!IsPostBack)
			{
				sbCategory.SelectedText=Request.QueryString["categoryName"];
				sbCategory.SelectedValue=Request.QueryString["categoryId"];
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
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A missing category stops the save before anything is written, and the label
				// shown by IsInputValid is the only feedback.
				if(!IsInputValid())return;

				// Copying the category into the hidden field lets the success redirect below build
				// its URL from CategoryId.Value.
				CategoryId.Value=sbCategory.SelectedValue;

				DTOWeb_Mailbox newMailbox = ConstructMailbox();
				
				// The attachment is saved after the mailbox insert because it needs the returned
				// id. If the attachment insert throws, the mailbox row already exists but the user
				// still sees the failure alert.
				int mailboxId = mailboxDao.Add(newMailbox);
				ProcessAttachment(mailboxId);
				Response.Write("<script language=javascript>alert('新增邮箱成功！');location.href='MailboxList.aspx?categoryId="+CategoryId.Value+"';</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('新增邮箱失败！');</script>");
			}
		}

		/// <summary>
		/// Stores at most one file, because only the first entry of Attacher.Files is read, and an
		/// empty collection returns without writing. The row is tied to its owner through TABLENAME
		/// "Mailbox" plus TABLEID.
		/// </summary>
		private void ProcessAttachment(int tableId)
		{
			PostedFileInfoCollection file = Attacher.Files;
			if(file.Count<1)return;

			PostedFileInfo fileInfo = file[0];
			DTOWeb_Pubattach attachment = new DTOWeb_Pubattach();
			attachment.TABLENAME = "Mailbox";
			// Path.GetFileName drops any directory part the browser sends, so C:\docs\a.pdf is
			// stored as a.pdf.
			attachment.FILENAME = Path.GetFileName(fileInfo.FileName);
			attachment.CONTENTTYPE = fileInfo.ContentType;
			attachment.CONTENTSIZE = fileInfo.ContentLength;
			attachment.UPLOADTIME = DateTime.Now;
			attachment.TABLEID = tableId;

			//文件内容的字节流
			Stream attachmentStream = fileInfo.PostedFile.InputStream;
			// The buffer is sized from the posted file's ContentLength and filled from its input
			// stream, and BINARY then carries those bytes to InsertPubattach.
			byte[] attachmentBinary = new Byte[fileInfo.PostedFile.ContentLength];
			attachmentStream.Read(attachmentBinary,0,attachmentBinary.Length);
			attachment.BINARY = attachmentBinary;

			attachDao.InsertPubattach(attachment);
		}

		/// <summary>
		/// Passes only when the selector holds a non-empty value, and resets lbCategoryIsNull so
		/// the warning disappears once a category is chosen.
		/// </summary>
		private bool IsInputValid()
		{
			if(sbCategory.SelectedValue==null || sbCategory.SelectedValue==string.Empty)
			{
				lbCategoryIsNull.Visible=true;
				return false;
			}
			else
			{
				lbCategoryIsNull.Visible=false;
				return true;
			}
		}

		/// <summary>
		/// Maps form fields onto a new DTOWeb_Mailbox. Text fields are trimmed, the optional
		/// numeric ids are set only when their boxes are non-empty, and Convert.ToInt32 throws on
		/// non-numeric text, which BtnAdd_Click turns into the failure alert.
		/// </summary>
		private DTOWeb_Mailbox ConstructMailbox()
		{
			string strNum=tbNameId.Text.Trim();
			string strDeptId=tbDeptId.Text.Trim();
			// IsInputValid only checked that the value is non-empty, so a non-numeric category
			// value throws here, before any insert.
			int sortId=Convert.ToInt32(sbCategory.SelectedValue);

			DTOWeb_Mailbox newEmployee=new DTOWeb_Mailbox();
			newEmployee.MailUser=tbName.Text.Trim();
			if(strNum!=null && strNum!=string.Empty)
				newEmployee.MailUserId=Convert.ToInt32(strNum);
			newEmployee.Dept=tbDept.Text.Trim();
			if(strDeptId!=null && strDeptId!=string.Empty)
				newEmployee.DeptId=Convert.ToInt32(strDeptId);
			// Example: an empty sequence box stores 999, while "5" stores 5.
			if(tbSequence.Text==null || tbSequence.Text==string.Empty)
				newEmployee.Sequence=999;
			else
				newEmployee.Sequence=Convert.ToInt32(tbSequence.Text);
			newEmployee.Position=tbPosition.Text.Trim();
			newEmployee.Job=taJob.Value.Trim();//職務
			newEmployee.MailSortId=sortId;
			newEmployee.Memo=taResume.Value.Trim();
			// CreateTime is taken from the web server's local clock at the moment the object is
			// built.
			newEmployee.CreateTime=DateTime.Now;
			
			return newEmployee;
		}
	}
}

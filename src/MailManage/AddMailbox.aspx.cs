/*
 * Creates one mailbox record with an optional attachment. First load puts the category name and id
 * from the query string into the category select control. On OK, IsInputValid requires a category,
 * ConstructMailbox turns the form into a DTO, the DAO adds it, GetId supplies an id, and
 * ProcessAttachment stores the first uploaded file against that id. Any exception in this chain
 * shows the failure alert; success redirects to the mailbox list for the category.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;
using Beyondbit.CService.WebControls;
using System.IO;

namespace Admin.MailManage
{
	/// <summary>
	/// AddMailbox 的摘要说明。
	/// </summary>
	public class AddMailbox : AbstractPage
	{
		/// <summary>
		/// Copy of the chosen category id, set on OK and used in the redirect URL.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.RequiredFieldValidator validatorName;
		protected System.Web.UI.WebControls.TextBox tbNameId;
		private DataAccess.DAOWeb_Mailbox mailboxDao = new DataAccess.DAOWeb_Mailbox();
		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		protected System.Web.UI.WebControls.TextBox tbDept;
		protected System.Web.UI.WebControls.TextBox tbDeptId;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbCategory;
		protected System.Web.UI.WebControls.Label lbCategoryIsNull;
		protected System.Web.UI.WebControls.TextBox tbPosition;
		protected System.Web.UI.WebControls.TextBox tbSequence;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload Attacher;
		private DataAccess.DAOWeb_Pubattach attachDao = new DataAccess.DAOWeb_Pubattach();
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.HtmlControls.HtmlTextArea taJob;
		protected System.Web.UI.HtmlControls.HtmlTextArea taResume;
		protected System.Web.UI.WebControls.Repeater rpList;
		public head head1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only on first load, so a category the user changed is not overwritten on postback.
			if(!IsPostBack)
			{
				//添加“分类名称”
				sbCategory.SelectedText = Request.QueryString["categoryName"];
				sbCategory.SelectedValue= Request.QueryString["categoryId"];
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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 添加信息
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Stops before any write; the label that IsInputValid made visible tells the user
				// why.
				if(!IsInputValid())//分类名称为空
					return ;

				CategoryId.Value = sbCategory.SelectedValue;
				DataCommon.DTOWeb_Mailbox mailbox = ConstructMailbox();
				mailboxDao.Add(mailbox);
				// Read straight after Add and passed to ProcessAttachment as the attachment's
				// TABLEID.
				int idValue = mailboxDao.GetId();
				ProcessAttachment(idValue);//处理附件
				Response.Write("<script language=javascript>alert('新增邮箱成功！');location.href='MailboxList.aspx?categoryId="+CategoryId.Value+"';</script>") ;
			}
			catch(Exception )
			{
				Response.Write("<script language=javascript>alert('新增邮箱失败！');</script>") ;
			}
		}

		//附件上传处理
		private void ProcessAttachment(int tableId )
		{
			Beyondbit.CService.WebControls.UploadControl.PostedFileInfoCollection attachments = Attacher.Files;
			// With no file nothing is stored; with several files only the one at index 0 is saved.
			if(attachments.Count < 1)
				return ;
			Beyondbit.CService.WebControls.UploadControl.PostedFileInfo file = attachments[0];
			DataCommon.DTOWeb_Pubattach attachment = new DataCommon.DTOWeb_Pubattach();
			attachment.TABLENAME = "Mailbox";//附件表名
			// Path.GetFileName drops any folder part, so a name such as C:\docs\a.doc is stored as
			// a.doc.
			attachment.FILENAME = Path.GetFileName(file.FileName);//文件名
			attachment.CONTENTTYPE = file.ContentType;//文件类型
			attachment.CONTENTSIZE= file.ContentLength;//文件大小
			attachment.UPLOADTIME = DateTime.Now; //上传时间
			attachment.TABLEID = tableId;//关联表ID
			Stream stream = file.PostedFile.InputStream;
			// The buffer is sized to the posted content length and filled with one Read call.
			byte[] binary = new byte[file.PostedFile.ContentLength];
			stream.Read(binary,0,binary.Length);
			attachment.BINARY = binary;
			attachDao.InsertPubattach(attachment);
		}

		//判断输入值是否正确（目录名称不能为空）
		private bool IsInputValid()
		{
			// A null and an empty selection both count as a missing category.
			if( sbCategory.SelectedValue == null || sbCategory.SelectedValue == string.Empty)
			{
				lbCategoryIsNull.Visible = true;
				return false;
			}

			// Hides the message again so the warning from an earlier failed attempt clears.
			lbCategoryIsNull.Visible = false;
			return true;
		}

		//根据输入的数据创建邮箱对象
		private DataCommon.DTOWeb_Mailbox ConstructMailbox()
		{
			string userId = tbNameId.Text.Trim();
			string deptId = tbDeptId.Text.Trim();
			// Runs after IsInputValid has rejected an empty selection; non-numeric text still
			// throws into btnOk_Click's catch.
			int categoryValue = Convert.ToInt32(sbCategory.SelectedValue);
			DataCommon.DTOWeb_Mailbox mailbox = new DataCommon.DTOWeb_Mailbox();
			mailbox.MailUser = tbName.Text.Trim();
			// Blank user and department ids are skipped, leaving the DTO's own values for
			// MailUserId and DeptId.
			if(userId!=null && userId!=string.Empty)
				mailbox.MailUserId = Convert.ToInt32(userId);
			mailbox.Dept = tbDept.Text.Trim();
			if(deptId !=null && deptId != string.Empty)
				mailbox.DeptId = Convert.ToInt32(deptId);
			// A blank sequence defaults to 999, as for categories: "" gives 999, "5" gives 5.
			if(tbSequence.Text == null || tbSequence.Text == string.Empty)
				mailbox.Sequence = 999;
			else
				mailbox.Sequence = Convert.ToInt32(tbSequence.Text);
			mailbox.Position = tbPosition.Text.Trim();
			mailbox.Job = taJob.Value.Trim();
			mailbox.MailSortId = categoryValue;
			mailbox.Memo = taResume.Value.Trim();
			// Creation time comes from the server clock, not from the form.
			mailbox.CreateTime = DateTime.Now;
			return mailbox;
		}
		#endregion
	}
}

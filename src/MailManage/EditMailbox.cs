/*
 * Loads one mailbox record into an edit form, lets the user change its fields and attachments, and
 * saves the result. On the first request, InitializeCustomer copies the query-string id and
 * category into hidden fields. It then fills the form from the mailbox row and its category row,
 * and GetContentPubattach lists the existing attachments in the repeater. On postback, btnOk_Click
 * reads the mailbox id back from the ownerId hidden field and builds a DTO from the controls with
 * ConstructMailbox. It updates the mailbox, then removes the ticked attachments and stores at most
 * one new upload. The three DAO fields are created once per page instance and shared by all of
 * these steps.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Beyondbit.CService.WebControls.UploadControl;
using Common;
using DataAccess;
using DataBase;
using DataCommon;

namespace Admin.MailManage
{
	public class EditMailbox :AbstractPage
	{
		protected System.Web.UI.WebControls.TextBox tbName;

		protected System.Web.UI.WebControls.RequiredFieldValidator validatorName;

		protected System.Web.UI.WebControls.TextBox tbNameId;

		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;

		protected System.Web.UI.WebControls.TextBox tbDept;

		protected System.Web.UI.WebControls.TextBox tbDeptId;

		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbCategory;

		protected System.Web.UI.WebControls.Label lbCategoryIsNull;

		protected System.Web.UI.WebControls.TextBox tbPosition;

		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload Attacher;

		protected System.Web.UI.WebControls.Button btnOk;

		protected System.Web.UI.HtmlControls.HtmlTextArea taJob;

		protected System.Web.UI.HtmlControls.HtmlTextArea taResume;

		protected System.Web.UI.HtmlControls.HtmlInputHidden ownerId;

		protected System.Web.UI.HtmlControls.HtmlInputHidden CreateTime;

		protected System.Web.UI.WebControls.TextBox tbSequence;

		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;

		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

		protected System.Web.UI.HtmlControls.HtmlInputHidden IsMailboxValid;

		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;

		protected System.Web.UI.WebControls.Repeater rpList;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				try
				{
					InitializeCustomer();
					GetContentPubattach();
				}
				catch(Exception ex)
				{
				}
			}
		}
		
		/// <summary>
		/// Binds the mailbox's attachment rows to rpList after adding four display-only columns: a
		/// one-based row number, a file type, a size and a unit.
		/// </summary>
		private void GetContentPubattach()
		{
			DAOWeb_Pubattach itemDAO=new DAOWeb_Pubattach();
			DataSet AttachSet=itemDAO.GetPubattachByTABLEID(Convert.ToInt32(ownerId.Value),"mailbox");
			// When there are no attachment rows, the repeater is left unbound and shows nothing.
			if (AttachSet!=null && AttachSet.Tables[0].Rows.Count>0)
			{
				AttachSet.Tables[0].Columns.Add("No");
				AttachSet.Tables[0].Columns.Add("Type");
				AttachSet.Tables[0].Columns.Add("Size");
				AttachSet.Tables[0].Columns.Add("Kind");
				for(int i=0;i<AttachSet.Tables[0].Rows.Count;i++)
				{
					AttachSet.Tables[0].Rows[i]["No"]=(i+1).ToString();
					string AttachmentName=AttachSet.Tables[0].Rows[i]["FILENAME"].ToString();
					// The type is simply the last three characters of the stored file name, so
					// "report.pdf" gives "pdf".
					AttachSet.Tables[0].Rows[i]["Type"]=AttachmentName.Substring(AttachmentName.Length-3,3);
					// Rows with a null CONTENTSIZE keep empty Size and Kind cells.
					if ( !AttachSet.Tables[0].Rows[i].IsNull("CONTENTSIZE") )
					{
						// CONTENTSIZE holds a byte count, and integer division picks the unit. For
						// example, 5000 gives 4 KB, and 3000000 gives 2929 on the first division,
						// which is not below 1024, so it becomes 2 MB.
						int kb=Convert.ToInt32(AttachSet.Tables[0].Rows[i]["CONTENTSIZE"]);
						if(kb < 1024)
						{
							AttachSet.Tables[0].Rows[i]["Size"]= kb;
							AttachSet.Tables[0].Rows[i]["Kind"]="字节";
						}
						else if(kb/1024 < 1024)
						{
							AttachSet.Tables[0].Rows[i]["Size"] = kb/1024;
							AttachSet.Tables[0].Rows[i]["Kind"] = "KB";
						}
						else if(kb/(1024*1024) >=1)
						{
							AttachSet.Tables[0].Rows[i]["Size"] = kb/(1024*1024);
							AttachSet.Tables[0].Rows[i]["Kind"] = "MB";
						}
					}
				}
				rpList.DataSource=AttachSet.Tables[0];
				rpList.DataBind();
			}
		}

		#region OverridingMethodes
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		#region EventFullFillMethodes
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// ownerId is filled only from the query string on the first load, so a form opened
				// without an id saves nothing.
				if(ownerId.Value==null || ownerId.Value == string.Empty)
					return;

				int mailboxId = Convert.ToInt32(ownerId.Value);
				DTOWeb_Mailbox mailboxDTO = ConstructMailbox(mailboxId);
				// The mailbox is updated before any attachment work. If the update throws, the
				// attachments stay untouched and only the failure alert is written.
				mailboxDao.Update(mailboxDTO);
				ProcessAttachment(mailboxId);
				// After success, the browser returns to the list for the same category, which is
				// kept in the CategoryId hidden field.
				Response.Write("<script language=javascript>alert('更新邮箱成功！');location.href='MailboxList.aspx?categoryId="+EncodeQueryValue(CategoryId.Value)+"';</script>");
			}
			catch(Exception exc)
			{
				Response.Write("<script language=javascript>alert('更新邮箱失败！');</script>");
			}
		}
		#endregion

		#region PrivateMethodes

		/// <summary>
		/// Makes a value fit inside the single-quoted JavaScript string written by btnOk_Click.
		/// UrlEncode leaves apostrophes as they are, so they are replaced by %27; for example, "a
		/// b'c" becomes "a+b%27c". Null becomes an empty string.
		/// </summary>
		private static string EncodeQueryValue(string value)
		{
			if(value==null)
				return string.Empty;
			return HttpUtility.UrlEncode(value).Replace("'", "%27");
		}

		/// <summary>
		/// Collects the ids of the repeater rows whose "del" checkbox is ticked, reading each id
		/// from the row's "pubattachID" hidden field.
		/// </summary>
		private ArrayList GetAttachmentsToRemove()
		{
			ArrayList removedAttachments = new ArrayList();
			for(int i=0; i<rpList.Items.Count; ++i)
			{
				CheckBox IsSelected=(CheckBox)rpList.Items[i].FindControl("del");
				if(IsSelected.Checked)
				{
					HtmlInputHidden attachId = (HtmlInputHidden)rpList.Items[i].FindControl("pubattachID");
					removedAttachments.Add(Convert.ToInt32(attachId.Value));
				}
			}
			return removedAttachments;
		}

		private void RemoveAttachments(ArrayList attachList)
		{
			foreach(int attachId in attachList)
				attachDao.DeletePubattach(attachId);
		}
		
		
		/// <summary>
		/// Builds the DTO for an update from the form controls. Empty text leaves MailUserId,
		/// DeptId and CreateTime unset. An empty sequence becomes 999 and an empty validity flag
		/// becomes 0. A non-numeric category, id or sequence throws, and btnOk_Click turns that
		/// into the failure alert.
		/// </summary>
		private DTOWeb_Mailbox ConstructMailbox(int mailboxId)
		{
			string id=tbNameId.Text.Trim();
			string deptid=tbDeptId.Text.Trim();
			int CategoryId=Convert.ToInt32(sbCategory.SelectedValue);
			DTOWeb_Mailbox mailboxDTO = new DTOWeb_Mailbox();
			mailboxDTO.MailUser = tbName.Text.Trim();		
			if(id!=null &id!=String.Empty)
				mailboxDTO.MailUserId = Convert.ToInt32(id);
			mailboxDTO.Dept = tbDept.Text.Trim();			
			if(deptid!=null & deptid!=string.Empty)
				mailboxDTO.DeptId = Convert.ToInt32(deptid);
			mailboxDTO.Position = tbPosition.Text.Trim();	
			mailboxDTO.Job = taJob.Value.Trim();
			mailboxDTO.MailSortId=CategoryId;
			mailboxDTO.Memo= taResume.Value.Trim();
			// CreateTime round-trips through a hidden field, which InitializeMailbox fills, so the
			// saved value is the one that was loaded. It is parsed with DateTime.Parse in the
			// current culture.
			if(CreateTime.Value!=null&CreateTime.Value!=string.Empty)
				mailboxDTO.CreateTime=DateTime.Parse(CreateTime.Value);
			mailboxDTO.Id=mailboxId;
			if(tbSequence.Text!=null & tbSequence.Text!=string.Empty)
				mailboxDTO.Sequence = Convert.ToInt32(tbSequence.Text);
			else
				mailboxDTO.Sequence = 999;
			if(IsMailboxValid.Value!=null&IsMailboxValid.Value!=string.Empty)
				mailboxDTO.IsValid=Convert.ToInt32(IsMailboxValid.Value);
			else
				mailboxDTO.IsValid=0;
			return mailboxDTO;
		}

		/// <summary>
		/// Deletions run before the upload, so the lookup in AddAttach sees only the attachments
		/// that remain. If the user removes the only attachment and uploads a new file, the file is
		/// inserted as a new record.
		/// </summary>
		private void ProcessAttachment(int tableId)
		{
			RemoveAttachments(GetAttachmentsToRemove());
			AddAttach(tableId);
		}
		
		private void AddAttach(int tableId)
		{
			/*
			 * 目前的功能做的是一个邮箱对应一个附件相关数据库记录
			 * 每一次修改附件时，如果数据库里不存在该记录，则创建记录
			 * 如果数据库中已经存在相关记录，则修改该记录
			 */
			PostedFileInfoCollection files=this.Attacher.Files;
			if ( files.Count<1 )
				return;
			PostedFileInfo file=files[0];
			DataSet attachSet=attachDao.GetPubattachByTABLEID(tableId,"Mailbox");
			if(attachSet.Tables[0].Rows.Count==0)
				AddAttachmentToDB(file,tableId);
			else
			{
				// When several records exist, only the first returned row is overwritten.
				string pubattachId=attachSet.Tables[0].Rows[0]["pubattachID"].ToString();
				UpdateAttachmentToDB(file,Convert.ToInt32(pubattachId),tableId);
			}
		}

		/// <summary>
		/// Inserts a new attachment record for the mailbox with the file name stripped of any
		/// client path, its type and size, the current time, and its content.
		/// </summary>
		private void AddAttachmentToDB(PostedFileInfo file,int tableId)
		{
			DTOWeb_Pubattach attachDTO=new DTOWeb_Pubattach();
			attachDTO.TABLENAME="Mailbox";
			attachDTO.FILENAME=Path.GetFileName(file.FileName);
			attachDTO.CONTENTTYPE=file.ContentType;
			attachDTO.CONTENTSIZE=file.ContentLength;
			attachDTO.UPLOADTIME=System.DateTime.Now;
			attachDTO.TABLEID = tableId;
			
			Stream stream=file.PostedFile.InputStream;
			// The buffer is sized from the posted ContentLength and filled with a single Read of
			// the input stream.
			byte[] bytes=new byte[file.PostedFile.ContentLength];
			stream.Read(bytes,0,bytes.Length);
			attachDTO.BINARY=bytes;
			attachDao.InsertPubattach(attachDTO);
		}

		/// <summary>
		/// Matches AddAttachmentToDB except that it sets pubattachID, so the existing record is
		/// rewritten instead of a new one being added.
		/// </summary>
		private void UpdateAttachmentToDB(PostedFileInfo file,int attachId,int tableId)
		{
			DTOWeb_Pubattach attachDTO=new DTOWeb_Pubattach();
			attachDTO.TABLENAME="Mailbox";
			attachDTO.FILENAME=Path.GetFileName(file.FileName);
			attachDTO.CONTENTTYPE=file.ContentType;
			attachDTO.CONTENTSIZE=file.ContentLength;
			attachDTO.UPLOADTIME=System.DateTime.Now;
			attachDTO.pubattachID=attachId;
			attachDTO.TABLEID = tableId;
			
			Stream stream=file.PostedFile.InputStream;
			byte[] bytes=new byte[file.PostedFile.ContentLength];
			stream.Read(bytes,0,bytes.Length);
			attachDTO.BINARY=bytes;
			attachDao.UpdatePubattach(attachDTO);
		}

		private void InitializeCustomer()
		{
			// Both query values are kept in hidden fields so that they survive postback.
			// btnOk_Click and the redirect depend on them.
			string categoryId=Request.QueryString["categoryId"];
			CategoryId.Value=categoryId;
			string paraId=Request.QueryString["id"];
			ownerId.Value=paraId;
			if(paraId==null || paraId == string.Empty)
				return;
			DataRow dr=GetMailboxFromDB(Convert.ToInt32(paraId));
			if(dr==null)
				return;
			InitializeMailbox(dr);
			// The category is looked up from the mailbox's own mailSortId, so the select button
			// starts on the stored category. If that row is missing, it is left unset.
			string typeId=dr["mailSortId"].ToString();  //得到邮箱类别的id
			dr=GetMailboxCategoryFromDB(Convert.ToInt32(typeId));
			if(dr!=null)
				InitializeMailboxCategory(dr);
		}

		/// <summary>
		/// Returns the first row for the id, or null when the result has no table or no rows.
		/// </summary>
		private DataRow GetMailboxFromDB(int id)
		{
			DataSet mailboxSet=mailboxDao.Select(id);
			if(mailboxSet.Tables.Count==0)
				return null;
			if(mailboxSet.Tables[0].Rows.Count==0)
				return null;
			return mailboxSet.Tables[0].Rows[0];
		}

		/// <summary>
		/// Follows the same null-on-empty rule as GetMailboxFromDB, but for the category
		/// dictionary.
		/// </summary>
		private DataRow GetMailboxCategoryFromDB(int typeId)
		{
			DataSet categorySet=typeDao.Select(typeId);
			if(categorySet.Tables.Count==0)
				return null;
			if(categorySet.Tables[0].Rows.Count==0)
				return null;
			return categorySet.Tables[0].Rows[0];
		}

		private void InitializeMailboxCategory(DataRow dr)
		{
			sbCategory.SelectedText=dr["name"].ToString();
			sbCategory.SelectedValue=dr["id"].ToString();
		}

		/// <summary>
		/// DBNull columns turn into empty strings here. ConstructMailbox then reads them as absent,
		/// so a null sequence is saved as 999 and a null IsValid as 0.
		/// </summary>
		private void InitializeMailbox(DataRow dataRow)
		{
			tbName.Text=dataRow["mailUser"].ToString();
			tbNameId.Text=dataRow["mailUserId"].ToString();
			tbDept.Text=dataRow["dept"].ToString();
			tbDeptId.Text=dataRow["deptId"].ToString();
			tbPosition.Text=dataRow["position"].ToString();
			taJob.Value=dataRow["job"].ToString();
			taResume.Value=dataRow["memo"].ToString();
			// The creation time and validity flag sit in hidden fields because the form has no
			// visible control for them, and the save still has to send them back.
			CreateTime.Value=dataRow["createTime"].ToString();
			tbSequence.Text=dataRow["sequence"].ToString();
			IsMailboxValid.Value=dataRow["IsValid"].ToString();
		}

		#endregion

		#region private Field
		private DAOWeb_Mailbox mailboxDao=new DAOWeb_Mailbox();

		private DAOWeb_PubTypeDict typeDao = new DAOWeb_PubTypeDict();
		
		private DAOWeb_Pubattach attachDao=new DAOWeb_Pubattach();
		#endregion

	}
}

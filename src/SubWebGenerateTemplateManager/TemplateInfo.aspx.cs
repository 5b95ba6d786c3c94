/*
 * Adds or edits one sub-site template record and its uploaded preview image and resource archive,
 * and lists and deletes the saved content backups of the template being edited. Page_Load reads
 * the query string "type" on every request and sets the shared `type` field to 新增 (add) or 编辑
 * (edit). CreateModel, CreateBkModel and the submit handler all read that field, and they run
 * later in the same request. On submit, the handler builds the record, checks the uploads, writes
 * a content backup before updating, saves the record and then the attachments. On success it
 * refreshes the configured cache entry and sends the user back to the template list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;
using System.Configuration;
using Common;

using Common.SubWebSiteHtmlGenerate;

namespace Admin.SubWebGenerateTemplateManager
{
	/// <summary>
	/// TemplateInfo 的摘要说明。
	/// </summary>
	public class TemplateInfo : ParentPage
	{
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.TextBox txt_TemplatName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton txt_TemplateSortId;
		protected System.Web.UI.WebControls.TextBox txt_Sequence;
		protected System.Web.UI.WebControls.TextBox txt_TemplatContent;
		protected System.Web.UI.WebControls.RequiredFieldValidator codeValidator;
		protected System.Web.UI.WebControls.CheckBox cbx_ispublic;
		protected System.Web.UI.HtmlControls.HtmlInputHidden PARENTID;
		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnsubmit;
		protected System.Web.UI.WebControls.HyperLink hpk_DetailTemplate;
		protected System.Web.UI.WebControls.Label lbl_ResourcesUpload;
		protected System.Web.UI.WebControls.HyperLink hlk_ResourcesUpload;
		protected System.Web.UI.HtmlControls.HtmlInputFile UP_FILE_ResourcesUpload;
		protected System.Web.UI.WebControls.TextBox txt_Code;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.HtmlControls.HtmlInputFile UP_FILE_Template;
		protected System.Web.UI.WebControls.Label lbl_Template;
		protected System.Web.UI.WebControls.HyperLink hpk_Template;
		protected System.Web.UI.WebControls.DataList dlist_templatehistroy;
		protected System.Web.UI.HtmlControls.HtmlTableRow tr_templatehistroy;

		#region 私有字段
		/// <summary>
		/// Template data access shared by bind, CreateModel, CreateBkModel and the submit handler.
		/// </summary>
		private DAOWeb_TB_SubWebSiteTemplate dao=new DAOWeb_TB_SubWebSiteTemplate();
		/// <summary>
		/// Mode label set by Page_Load on every request, postbacks included. If "type" is missing
		/// or blank it stays empty, so no branch of the submit switch runs and the save is reported
		/// as failed.
		/// </summary>
		private string type=string.Empty;
        /// <summary>
        /// Table name used as the owner key for attachment rows and backup rows of this template
        /// table.
        /// </summary>
        private string tablename = "TB_SubWebSiteTemplate";
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A missing or blank "type" leaves the page without a mode and without bound data.
				if(Request.QueryString["type"]!=null&&Request.QueryString["type"].ToString().Trim()!="")
				{
					// 在此处放置用户代码以初始化页面
					switch(Request.QueryString["type"].ToString().Trim())
					{
						case "1":
							type="新增";
							if(IsPostBack) break; //分类只在首次载入时取自地址，回发后保留用户所选
							// A missing TemplateSortId raises "参数错误", which the catch below shows
							// as an alert.
							if(Request.QueryString["TemplateSortId"]!=null&&Request.QueryString["TemplateSortName"]!="")
							{
								txt_TemplateSortId.SelectedValue=Request.QueryString["TemplateSortId"].ToString();
								txt_TemplateSortId.SelectedText=Request.QueryString["TemplateSortName"].ToString();
							}
							else
								throw(new Exception("参数错误"));
						break;
						case "2":
							type="编辑";
							lblTitle.Text="修改";
							btnsubmit.Value="修改";
							// Edit mode needs Templatid. Data is bound only on first load, so on
							// postback the user's edits in the controls are kept.
							if(Request.QueryString["Templatid"]!=null)
							{
								if(!IsPostBack)
									bind(Convert.ToInt32(Request.QueryString["Templatid"]));
							}
							else
								throw(new Exception("参数错误"));
						break;
					}
				}
			}
			catch(Exception ex)
			{
				AlertMessage(ex.Message);
			}
		}

		/// <summary>
		/// Returns the display name for a category id. Id 1 gets a fixed root name; any other id
		/// takes Name from the first row of the lookup, or an empty string when there is no row or
		/// the Name is blank.
		/// </summary>
		private string GetNameByTemplateSortId(int TemplateSortId)
		{
			string Name=string.Empty;
			if(TemplateSortId!=1)
			{
				DAOWeb_TB_TemplateSort dao=new DAOWeb_TB_TemplateSort();
				DataSet ds=dao.GetNameByUpperId(TemplateSortId);
				if(PublicMethod.isDSExists(ds))
					if(ds.Tables[0].Rows[0]["Name"]!=null&&ds.Tables[0].Rows[0]["Name"].ToString()!="")
						Name=ds.Tables[0].Rows[0]["Name"].ToString();
			}
			else
				Name="示范区网站模板管理";
			return Name;
		}

		//编辑时，赋值
		private void bind(int Templatid)
		{
			try
			{	
				
				// Fills every field from the stored record. The two attachment labels start with
				// "none" texts that remain only if no attachment row exists.
				DTOWeb_TB_SubWebSiteTemplate dto=dao.GetModel(Templatid);
				txt_TemplatName.Text=dto.TemplatName;
				txt_TemplateSortId.SelectedValue=dto.TemplateSortId.ToString();
				txt_TemplateSortId.SelectedText=GetNameByTemplateSortId(dto.TemplateSortId);
				txt_TemplatContent.Text=dto.TemplatContent;
				txt_Sequence.Text=dto.SEQUENCE.ToString();
				cbx_ispublic.Checked=(dto.IsPublic==1)?true:false;
				txt_Code.Text=dto.code;
				lbl_Template.Visible=true;
				lbl_Template.Text="无预览图片";
				lbl_ResourcesUpload.Text="无资源文件";
				DAOWeb_Pubattach daopubattach=new DAOWeb_Pubattach();
				DataSet dsImage=daopubattach.GetPubattachByTABLEID(Templatid,tablename);

				
				if(PublicMethod.isDSExists(dsImage))
				{
					int pubattachID=0;
					string filename=string.Empty;
					string[] filenamelist=null;
					// Each attachment row overwrites the same label and link, so the last row
					// returned is the one shown.
					for(int i=0;i<dsImage.Tables[0].Rows.Count;i++)
					{
						hpk_Template.Visible=true;
						pubattachID=Convert.ToInt32(dsImage.Tables[0].Rows[i]["pubattachID"]);
						filename=dsImage.Tables[0].Rows[i]["FILENAME"].ToString();
						// Keeps only the part after the last backslash, e.g. "C:\pics\a.jpg"
						// becomes "a.jpg".
						filenamelist=filename.Split("\\".ToCharArray());
						lbl_Template.Text="图片名字："+filenamelist[filenamelist.Length-1].ToString();
						hpk_Template.NavigateUrl=ConfigurationSettings.AppSettings["AdminUrl"]+"Common/showimg.aspx?pubattachID="+pubattachID;
					}
				}
				//历史记录
				DAOWeb_TB_TemplatewebsiteBackup dao_bk=new DAOWeb_TB_TemplatewebsiteBackup();
				DataSet ds=dao_bk.GetTB_TemplatewebsiteBackupByTableID(Convert.ToInt32(Request.QueryString["Templatid"]),"TB_SubWebSiteTemplate");
				// The history row is made visible only when at least one backup exists.
				if(ds.Tables[0].Rows.Count>0)
				{
					PublicMethod.DataBindDatalist(dlist_templatehistroy,ds);
					tr_templatehistroy.Attributes.Add("style","display='block'");
				}
				
			}
			catch(Exception ex)
			{
				AlertMessage(ex.Message);
			}
		}
		//创建Model
		private DTOWeb_TB_SubWebSiteTemplate CreateModel()
		{
			// In add mode a new DTO gets creation data. In edit mode the stored record is
			// reloaded, so fields not edited here (code, Templatid) keep their saved values. Both
			// modes need Session["_username"].
			DTOWeb_TB_SubWebSiteTemplate dto=new DTOWeb_TB_SubWebSiteTemplate();
			switch(type)
			{
				case "新增" :
					dto.CreateTime=DateTime.Now;
					dto.CreateUserName=Session["_username"].ToString();
					break;
				case "编辑":
					dto=dao.GetModel(Convert.ToInt32(Request.QueryString["Templatid"]));
					dto.UpdateUserName=Session["_username"].ToString();
					dto.UpdateTime=DateTime.Now;
					break;
			}
			dto.TemplatName=txt_TemplatName.Text;
			// A blank sequence is saved as 0; any other text must parse as a decimal or Convert
			// throws.
			dto.SEQUENCE=Convert.ToDecimal(txt_Sequence.Text==""?"0":txt_Sequence.Text);
			dto.IsPublic=cbx_ispublic.Checked?1:0;
			dto.TemplateSortId=(int.Parse(txt_TemplateSortId.SelectedValue));
			dto.TemplatContent=txt_TemplatContent.Text;
			return dto;
		}

		/// <summary>
		/// Snapshots the content as it is still stored, so it must run before dao.Update in the
		/// submit handler. In add mode it returns an unfilled DTO.
		/// </summary>
		private DTOWeb_TB_TemplatewebsiteBackup CreateBkModel()
		{
			DTOWeb_TB_TemplatewebsiteBackup bkdto=new DTOWeb_TB_TemplatewebsiteBackup();
			if(type=="编辑")
			{
				DTOWeb_TB_SubWebSiteTemplate dto=new DTOWeb_TB_SubWebSiteTemplate();
				dto=dao.GetModel(Convert.ToInt32(Request.QueryString["Templatid"]));
				bkdto.contentbackup=dto.TemplatContent;
				bkdto.createtime=DateTime.Now;
				bkdto.createname=Session["_username"].ToString();
				bkdto.tableid=Request.QueryString["Templatid"].ToString();
				bkdto.tablename="TB_SubWebSiteTemplate";
				bkdto.TemplateName=dto.TemplatName;
			}
			return bkdto;
		}

		/// <summary>
		/// 图片操作
		/// </summary>
		private int OperatImage(int Templatid)
		{
			// Stays -1 when no posted file has content.
			int iReturn=-1;
			#region 存放图像
			// 假定提交了一个文件
			System.Web.HttpFileCollection hfc = Request.Files;
			// 实例化DAO
			DAOWeb_Pubattach dao=new DAOWeb_Pubattach();
			DTOWeb_Pubattach pubattach=new DTOWeb_Pubattach();
			// 依次处理每一个文件
			for(int i=0; i< hfc.Count; i++)
			{
				string strKey=hfc.GetKey(i);
				HttpPostedFile hpf = hfc[i];
				int iSize = hpf.ContentLength;
				string strType = hpf.ContentType;
				string extPoint=System.IO.Path.GetExtension(hpf.FileName).ToLower();//扩展名
				// 如果文件有数据
				if(iSize > 0)
				{
					byte[] pDest = new byte[iSize];

					// 获取文件数据流
					System.IO.Stream sm = hpf.InputStream;

					// 读出数据
					sm.Read (pDest, 0, iSize);

					// 保存到数据库中………………
					pubattach.BINARY=pDest;
					pubattach.CONTENTSIZE=hpf.ContentLength;
					pubattach.FILENAME=hpf.FileName;
					pubattach.CONTENTTYPE=hpf.ContentType;
					pubattach.UPLOADTIME=DateTime.Now;
					pubattach.TABLEID=Templatid;
					pubattach.TABLENAME=tablename;
					pubattach.FILEPATH=strKey;

					try
					{
						// In edit mode the old attachment for the same field key is deleted first,
						// which keeps one attachment per upload field. The result returned is that
						// of the last add.
						if(Request.QueryString["type"]=="1")
							iReturn=dao.AddDBPubattach(pubattach);
						else if(Request.QueryString["type"]=="2")
						{
							iReturn=dao.DeletePubattachByTableID(Templatid,tablename,strKey);
							iReturn=dao.AddDBPubattach(pubattach);
						}
					}
					catch(Exception ex)
					{
						throw(new Exception(ex.Message));
					}
				}
			}
			#endregion
			return iReturn;
		}


		
		/// <summary>
		/// 校验上传的文件格式
		/// </summary>
		/// <returns></returns>
		private bool checkUpload()
		{
			// 假定提交了一个文件
			bool bReturn=false;
			System.Web.HttpFileCollection hfc = Request.Files;
			for(int i=0; i< hfc.Count; i++)
			{
				#region
				string strKey=hfc.GetKey(i);
				HttpPostedFile hpf = hfc[i];
				int iSize = hpf.ContentLength;
				string strType = hpf.ContentType;
				string extPoint=System.IO.Path.GetExtension(hpf.FileName).ToLower();//扩展名
				if(iSize != 0)
				{
					try
					{
						if(strKey != "UP_FILE_ResourcesUpload")
						{
							// Inputs other than the resource field must carry an image MIME type,
							// e.g. image/png passes and application/pdf fails.
							if(strType != "image/pjpeg" && strType != "image/jpeg" && strType != "image/png" && strType != "image/gif" )
							{
								bReturn=false;
								AlertMessage("只能上传图片!请重新上传");
								break;
							}
							else
								bReturn=true;
						}
						else
						{
							// The resource field passes when its lower-cased extension contains
							// ".rar", e.g. "pack.RAR" passes and "pack.zip" fails.
							if(extPoint.IndexOf(".rar")>-1)
								bReturn=true;
							else
							{
								bReturn=false;
								AlertMessage("资源上传只能上传RAR压缩包!请重新上传");
								break;
							}
						}
					}
					catch(Exception ex)
					{
						throw(ex);
					}
				}
				else
					bReturn=true;
				#endregion
			}
			return bReturn;
		}

		/// <summary>
		/// 判断上传文件是否存在
		/// </summary>
		/// <returns></returns>
		private bool IsExitUpfile()
		{
			bool bReturn=false;
			System.Web.HttpFileCollection hfc = Request.Files;
			for(int i=0; i< hfc.Count; i++)
			{
				HttpPostedFile hpf = hfc[i];
				int iSize = hpf.ContentLength;
				if(iSize>0)
				{
					bReturn=true;
					break;
				}
				else
					bReturn=false;
			}
			return bReturn;
		}

		//保存Model
		private void btnsubmit_ServerClick(object sender, System.EventArgs e)
		{
			int iReturn=0;
			try
			{
				// The model is built before the upload check, so in edit mode the stored record is
				// read even if the check then stops the save.
				DTOWeb_TB_SubWebSiteTemplate dto=CreateModel();
				if(IsExitUpfile()&&!checkUpload())
					return;
				switch(type)
				{
					case "新增":
						if(dao.IsExitCode(txt_Code.Text))
						{
							AlertMessage("代号已存在，请使用其他的代号！");
							return;
						}
						dto.code=txt_Code.Text;
						// Add result is overwritten by the upload result below when files exist,
						// so the success check at the end reflects the upload.
						iReturn=dao.Add(dto);
						if(IsExitUpfile())
						{
							iReturn=OperatImage(dto.Templatid);
							// A result of 0 or -1 means no attachment row was added.
							if(iReturn==0||iReturn==-1)
								AlertMessage("上传文件失败");
						}
						break;
					case "编辑":
						DAOWeb_TB_TemplatewebsiteBackup dao_bk=new DAOWeb_TB_TemplatewebsiteBackup();
						// The backup of the old content is written before the update so it records
						// the pre-edit version.
						iReturn=dao_bk.Add(CreateBkModel());

						// The uniqueness check runs only when the code was changed, so keeping the
						// same code does not match the record itself.
						if(txt_Code.Text!=dto.code)
						{
							if(dao.IsExitCode(txt_Code.Text))
							{
								AlertMessage("代号已存在，请使用其他的代号！");
								return;
							}
							dto.code=txt_Code.Text;
							iReturn=dao.Update(dto);
						}
						else
							iReturn=dao.Update(dto);
		
						if(IsExitUpfile())
						{
							iReturn=OperatImage(dto.Templatid);
							if(iReturn==0||iReturn==-1)
								AlertMessage("上传文件失败");
						}
						break;
				}
				// Only a result of exactly 1 counts as success. It then updates the cache entry
				// named in the "CacheKey" setting, or creates it if it is absent, and redirects to
				// the list for the chosen category.
				if(iReturn==1)
				{
					string CacheKey=ConfigurationSettings.AppSettings["CacheKey"].ToString();
					if(DataCache.IsExistCatch(CacheKey))
					{
						DataCache.UpdateCache(CacheKey);
					}
					else
					{
						DataCache.CreateCatch(CacheKey);
					}
					AlertMessage(type+"模板信息成功！","TemplateList.aspx?TemplateSortId="+txt_TemplateSortId.SelectedValue+"&parentName="+txt_TemplateSortId.SelectedText,false);
				}
				else
					AlertMessage(type+"模板信息失败！");
			}
			catch(Exception ex)
			{
				AlertMessage(type+"模板信息失败！"+ex.Message);
			}
		}

		#region Web 窗体设计器生成的代码

		/// <summary>
		/// Event handlers are wired before base.OnInit so Load and the click events reach this
		/// class.
		/// </summary>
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
			this.dlist_templatehistroy.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.dlist_templatehistroy_ItemCommand);
			this.dlist_templatehistroy.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.dlist_templatehistroy_ItemDataBound);
			this.btnsubmit.ServerClick += new System.EventHandler(this.btnsubmit_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		//删除版本功能
		private void dlist_templatehistroy_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
			// Deletes the backup whose key is the clicked item's DataKeys entry. On success it
			// redirects back to this page in the same mode so the history list is rebound.
			if(e.CommandName=="templatedel")
			{
				DAOWeb_TB_TemplatewebsiteBackup dao=new DAOWeb_TB_TemplatewebsiteBackup();
				
				int id=Convert.ToInt32(dlist_templatehistroy.DataKeys[e.Item.ItemIndex]);
				if(dao.Delete(id)==1)
				{
					AlertMessage("","TemplateInfo.aspx?Templatid="+Request.QueryString["Templatid"].ToString()+"&TemplateSortId="+txt_TemplateSortId.SelectedValue+"&type="+Request.QueryString["type"].ToString(),false);
				}
			}
		}
		
		private void dlist_templatehistroy_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			// Each bound item must contain a "templateDelete" ImageButton, which is given a
			// client-side confirm before posting back.
			ImageButton deletebutton=(ImageButton)e.Item.FindControl("templateDelete");
			deletebutton.Attributes.Add("onclick","return confirm('你确定要删除吗？');");
		}
		
	}
}

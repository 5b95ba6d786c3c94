/*
 * Adds or edits one text record of two kinds, chosen by the IsName query value, and its file
 * attachments, linked to the as_id query value. Page_Load reads the query string on every request
 * and sets the Type and IsName fields, which Select and Submit1_ServerClick rely on later in the
 * same request. On the first edit request, bind fills the form and GetContentPubattach lists
 * stored attachments. On submit, CreateContent builds or loads the record, each uploaded file
 * becomes an attachment (images optionally watermarked by WaterMark), and Busi_Content inserts or
 * updates everything.
 */
#region

using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Beyondbit.CService.WebControls;
using Beyondbit.CService.WebControls.SelectControl;
using Beyondbit.CService.WebControls.UploadControl;
using Common;
using DataAccess;
using DataCommon;

#endregion

namespace Admin.AcceptsSpotManager
{
	public partial class NoticeAcceptOperat : ParentPage
	{
		
		protected TextBox txtTITLE;
		protected TextBox txtSubTITLE;
		protected TextBox txtMemo;
		protected TextBox txtKEYWORDS;
		protected Button ButKey;
		protected TextBox txtURL;
		protected TextBox txtSOURCE;
		protected TextBox txtSEQUENCE;
		protected TextBox txtPhoto;
		protected SelectButton txtSubjectIDs;
		protected CheckBox check_FOCUS_FLAG;
		protected TextBox txtCREATETIME;
		protected SelectButton SelectChecker;
		protected TextBox txtSerialNo;
		protected TextBox txtFileNo;
		protected DropDownList ddl_OpenType;
		protected DropDownList ddl_FileType;
		protected DropDownList ddl_RecordType;
		protected RadioButtonList ct_newskind;
		protected TextBox txtStartTIME;
		protected TextBox txtEndTIME;
		protected DropDownList main_title_size;
		protected TextBox mainTitleColor;
		protected DropDownList vice_title_size;
		protected TextBox viceTitleColor;
		protected RadioButton RadioButton1;
		protected RadioButton Radiobutton2;
		protected TextBox txtContent;
		protected Repeater rpList;
		protected MultiFileUpload MultiFileUpload1;
		protected TextBox AuditContent;
		protected Button BtnAdd;
		protected Button btnAddBrows;
		protected Button BtnAddToHtml;
		protected Button BtnNextAdd;
		protected Button BtnDelete;
		protected Button BtnClear;
		protected Button BtnPastAudit;
		protected Button BtnPastCheck;
		protected Button BtnBackModify;
		protected Button BtnCancelPublish;
		protected HtmlInputHidden SubjectID;
		protected HtmlInputHidden SubjectName;
		protected HtmlInputHidden Code;
		protected HtmlInputHidden SHOW_TYPE;
		protected HtmlInputHidden ContentID;
		protected HtmlInputHidden Need_WaterMark;
		protected HtmlTable publicInfo;
		protected HtmlTable pubattach;
		protected HtmlTable ContentTable;
		protected HtmlTable tablegjsz;
		protected HtmlInputButton Submit1;
		protected HtmlInputHidden hiUpdateHtml;
        protected Label lblTitle;
		protected CheckBox cbx_ispublish;
		/// <summary>
		/// Mode for this request: "Add" or "Edit", or empty when the query string is rejected,
		/// which Submit1_ServerClick treats as illegal access. Fields do not survive between
		/// requests, so Page_Load must set it again before the click handler runs.
		/// </summary>
		private string Type= String.Empty;
        /// <summary>
        /// "0" selects the first kind of record and any other value the second; it drives the
        /// titles, the subject selection, FileType and the redirect URLs.
        /// </summary>
        private string IsName = String.Empty;

		private void Page_Load(object sender, EventArgs e)
		{

            IsShow(false);

            // Edit mode needs all three of as_id, IsName and contentID to be present and
            // non-blank.
            if (Request.QueryString["as_id"] != null && Request.QueryString["as_id"].ToString().Trim() != "" && Request.QueryString["IsName"] != null && Request.QueryString["IsName"].ToString().Trim() != "" && Request.QueryString["contentID"] != null && Request.QueryString["contentID"].ToString().Trim() != "")
            {
                // Stored values are loaded only on the first request, so text the user typed is
                // not overwritten on postback.
                if (!IsPostBack)
                {
                    bind(Convert.ToInt32(Request.QueryString["contentID"]));
                    GetContentPubattach(Convert.ToInt32(Request.QueryString["contentID"]));
                }
                IsName = Request.QueryString["IsName"].ToString().Trim();
                if (IsName == "0")
                    lblTitle.Text = "修改公告";
                else
                    lblTitle.Text = "修改部门动态";
                Submit1.Value = "修改";
                Type = "Edit";
            }
            else if (Request.QueryString["AS_ID"] != null && Request.QueryString["AS_ID"].ToString().Trim() != ""
                && Request.QueryString["IsName"] != null && Request.QueryString["IsName"].ToString() != "" )
            {
                IsName = Request.QueryString["IsName"].ToString().Trim();
                if (IsName == "0")
                    lblTitle.Text = "新增公告";
                else
                    lblTitle.Text = "新增部门动态";
                Submit1.Value = "新增";
                Type = "Add";
            }
            else
                AlertMessage("非法访问", "AcceptsSpotList.aspx",false);

            // Runs on every request, even a rejected one; an empty IsName falls into the second
            // branch.
            Select(IsName); 
		}
		private void IsShow(bool flag)
		{
            // Page_Load calls this first, so both tables are hidden on every request.
            tablegjsz.Visible = false;
            ContentTable.Visible = false;
        }
        //判断是什么模块发布
        private void Select(string IsName)
        {
            // The selected value is later passed to InsertContent or UpdateContent as the subject
            // id.
            if (IsName == "0")
            {
                txtSubjectIDs.SelectedText = "公告";
                txtSubjectIDs.SelectedValue = "12061";
            }
            else
            {
                txtSubjectIDs.SelectedText = "部门动态";
                txtSubjectIDs.SelectedValue = "12062";
            }
        }

        private void bind(int contentID)
        {
            DAOWeb_Content daoContent = new DAOWeb_Content();
            try
            {
                // Any failure while loading, including a missing record, is shown as an alert and
                // leaves the form partly filled.
                DTOWeb_Content content = daoContent.GetModelByWeb_Content(contentID);
                txtTITLE.Text = content.TITLE;
                txtSEQUENCE.Text = content.SEQUENCE.ToString();
                txtContent.Text = content.CONTENT;
                // The checkbox is stored as one of two marker strings in AuthorName, and
                // CreateContent and the edit path write the same strings back.
                cbx_ispublish.Checked = content.AuthorName == "xianshi";
            }
            catch (Exception ex)
            {
                AlertMessage(ex.Message);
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
            this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		
		#endregion
		/// <summary>
		/// With a contentID the stored record is returned as loaded, and the edit path then
		/// overwrites its editable fields. Without one, a new record is built from the form and the
		/// session.
		/// </summary>
		private DTOWeb_Content CreateContent()
		{
			DTOWeb_Content content = new DTOWeb_Content();
            if (Request.QueryString["contentID"] != null && Request.QueryString["contentID"] != "")
                content = new DAOWeb_Content().GetModelByWeb_Content(Convert.ToInt32(Request.QueryString["contentID"]));
            else
            {
                content.TITLE = txtTITLE.Text.Trim();
                content.INSERTTIME = DateTime.Now;
                content.CREATETIME = DateTime.Now;
                content.CONTENT = txtContent.Text;
                // Convert.ToInt32(null) returns 0 and Convert.ToString(null) returns an empty
                // string, so missing session values do not throw here.
                content.PublishDeptID = Convert.ToInt32(Session["orgDn"]);
                content.PublishUserID = Convert.ToInt32(Session["ldapStr"]);
                content.PublishDeptName = Convert.ToString(Session["DeptName"]);
                content.AuthorName = cbx_ispublish.Checked ? "xianshi" : "buxianshi";
                content.extField = Request.QueryString["as_id"];
                content.FileType = IsName == "0" ? "gonggao" : "bmdt";
                // A blank sequence becomes 0. Non-numeric text makes int.Parse throw, and the
                // catch in Submit1_ServerClick turns that into an alert.
                content.SEQUENCE = txtSEQUENCE.Text == "" ? 0 : int.Parse(txtSEQUENCE.Text);
                content.UIWebDate = DateTime.Now;
            }
			return content;
		}

        //获取附件
        private void GetContentPubattach(int contentID)
        {
            Busi_Content dtAccess = new Busi_Content();
            DataSet ds = dtAccess.GetContentPubattach(contentID);
            // The repeater is bound only when rows exist, so a record without attachments leaves
            // rpList empty.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Columns.Add("No");
                ds.Tables[0].Columns.Add("Type");
                ds.Tables[0].Columns.Add("Size");
                ds.Tables[0].Columns.Add("Kind");
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ds.Tables[0].Rows[i]["No"] = (i + 1).ToString();
                    //当附件选择了后缀显示类型
                    string strCONTENTTYPE = ds.Tables[0].Rows[i]["FILENAME"].ToString();
                    if (strCONTENTTYPE.Trim() != "")
                    {
                        // Takes the text after the last dot. For "report.final.pdf", LastIndexOf
                        // gives 12, so IndexVal is 13 and Type is "pdf". A name without a dot
                        // gives IndexVal 0 and the whole name.
                        int IndexVal = strCONTENTTYPE.LastIndexOf(".") + 1;
                        if (IndexVal > -1)
                            ds.Tables[0].Rows[i]["Type"] = strCONTENTTYPE.Substring(IndexVal, strCONTENTTYPE.Length - IndexVal);
                    }

                    //文件大小
                    if (!ds.Tables[0].Rows[i].IsNull("CONTENTSIZE"))
                    {
                        int j = Convert.ToInt32(ds.Tables[0].Rows[i]["CONTENTSIZE"]);
                        // Integer division truncates. 2048 bytes gives 2 KB, and 5000000 bytes
                        // gives 4882 KB, which is not below 1024, so 5000000/1048576 gives 4 MB.
                        if (j < 1024)
                        {
                            ds.Tables[0].Rows[i]["Size"] = j;
                            ds.Tables[0].Rows[i]["Kind"] = "字节";
                        }
                        else if (j / 1024 < 1024)
                        {
                            ds.Tables[0].Rows[i]["Size"] = j / 1024;
                            ds.Tables[0].Rows[i]["Kind"] = "KB";
                        }
                        else if (j / 1048576 >= 1)
                        {
                            ds.Tables[0].Rows[i]["Size"] = j / 1048576;
                            ds.Tables[0].Rows[i]["Kind"] = "MB";
                        }
                    }
                }
                rpList.DataSource = ds.Tables[0];
                rpList.DataBind();
            }
        }
        //图片自动打水印
        private byte[] WaterMark(string strFileName, HttpPostedFile File1)
        {
            // The upper-cased extension is reused as the suffix of the saved file.
            string FileType = Path.GetExtension(strFileName).ToUpper();

            string FileName = DateTime.Now.ToString("yyyyMMddhhmmss");

            // The upload is decoded once and copied into a new Bitmap so the source can be
            // disposed. Its RawFormat is kept so the output is saved in the same format.
            System.Drawing.Image sourceFile = System.Drawing.Image.FromStream(File1.InputStream);
            System.Drawing.Imaging.ImageFormat sourceFormat = sourceFile.RawFormat;
            System.Drawing.Image imageFile = new Bitmap(sourceFile);
            sourceFile.Dispose();
            // The mark image comes from the upload folder one level above the page, named by the
            // FlagImage app setting.
            System.Drawing.Image image = System.Drawing.Image.FromFile(Server.MapPath("..") + "\\upload\\" + ConfigurationSettings.AppSettings["FlagImage"].ToString());

            Graphics newgra = Graphics.FromImage(imageFile);
            // Draws the mark at its own size in the bottom-right corner with a 2-pixel margin. For
            // an 800x600 image and a 100x40 mark, the rectangle starts at (698, 558).
            newgra.DrawImage(image, new Rectangle(imageFile.Width - image.Width - 2, imageFile.Height - image.Height - 2, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            newgra.Dispose();
            image.Dispose();
            // The result is saved to disk and then read back, so the returned bytes are the
            // encoded file.
            string filename = Server.MapPath("..") + "\\upload\\" + FileName + "_new" + FileType;
            imageFile.Save(filename, sourceFormat);
            imageFile.Dispose();

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            int fLength = Convert.ToInt32(fs.Length);
            byte[] fBytes = new byte[fLength];
            fs.Read(fBytes, 0, fLength);
            fs.Close();
            return fBytes;
        }
        //编码URL参数值
        private static string UrlParam(string value)
        {
            // Null becomes empty. The apostrophe is encoded as %27 because the result is placed
            // inside single-quoted JavaScript strings.
            if (value == null)
                return "";
            return HttpUtility.UrlEncode(value).Replace("'", "%27");
        }
        //取出路径中的文件名
        private string Split(string strFileName)
        {
            string[] des;
            string Division = "\\";
            char[] sp = Division.ToCharArray();
            // Returns the text after the last backslash, so "C:\docs\a.pdf" gives "a.pdf". A name
            // without backslashes is returned whole.
            if (strFileName != "")
            {
                des = strFileName.Split(sp);
                int Length = des.Length;
                return des[Length - 1].ToString();
            }
            else
                return "";
        }
		#region 保存
		private void Submit1_ServerClick(object sender, EventArgs e)
		{
			try
			{
				// Type was set by Page_Load earlier in this request.
				if (Type == "Add")
				{
					//插入文章
                    DTOWeb_Content content = CreateContent();
					
					//插入文章附件
					ArrayList pubattachList = new ArrayList();
					if(MultiFileUpload1.Files.Count>0)
					{
						for(int i=0;i<MultiFileUpload1.Files.Count;i++)
						{
                            DTOWeb_Pubattach pubattach = new DTOWeb_Pubattach();
							pubattach.TABLENAME	= "Content";
                            pubattach.FILENAME	= Split(MultiFileUpload1.Files[i].FileName);
							pubattach.CONTENTTYPE =	MultiFileUpload1.Files[i].ContentType;
							pubattach.UPLOADTIME = DateTime.Now;
							pubattach.CONTENTSIZE =	MultiFileUpload1.Files[i].ContentLength;
                            // Watermarking applies only when the hidden field is "1" and the MIME
                            // type is one of the listed image types. Every other file is stored as
                            // raw bytes.
                            if (Need_WaterMark.Value == "1")
                            {
                                if (pubattach.CONTENTTYPE == "image/jpg" || pubattach.CONTENTTYPE == "image/jpeg" || pubattach.CONTENTTYPE == "image/png" || pubattach.CONTENTTYPE == "image/pjpeg" || pubattach.CONTENTTYPE == "image/gif" || pubattach.CONTENTTYPE == "image/bmp" || pubattach.CONTENTTYPE == "image/x-png")
                                {
                                    pubattach.BINARY = WaterMark(MultiFileUpload1.Files[i].FileName, MultiFileUpload1.Files[i].PostedFile);
                                }
                                else
                                {
                                    Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
                                    Int32 len = MultiFileUpload1.Files[i].PostedFile.ContentLength;
                                    Byte[] arr = new Byte[len];
                                    // Reads ContentLength bytes from the posted stream into a
                                    // buffer of that size.
                                    stream.Read(arr, 0, len);
                                    pubattach.BINARY = arr;
                                }
                            }
                            else
                            {
                                Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
                                Int32 len = MultiFileUpload1.Files[i].PostedFile.ContentLength;
                                Byte[] arr = new Byte[len];
                                stream.Read(arr, 0, len);
                                pubattach.BINARY = arr;
                            }
							
							pubattachList.Add(pubattach);
						}
					}
	
					Busi_Content busiContent = new Busi_Content();
                    int contentID = busiContent.InsertContent(content, txtSubjectIDs.SelectedValue, pubattachList);

					// Any result other than 1 is thrown and then reported as an alert by the catch
					// below.
					if(contentID!=1)
						throw new Exception("发布失败");
                    // Builds a GoToNextPage script call with two URLs, this form for another entry
                    // and the list page, both carrying IsName and as_id.
                    string redirectUrl = "GoToNextPage('NoticeAcceptOperat.aspx?IsName="+UrlParam(IsName)+"&as_id="+UrlParam(Request.QueryString["as_id"].ToString()) +"','NoticeAcceptList.aspx?IsName="+UrlParam(IsName)+"&as_id="+UrlParam(Request.QueryString["as_id"].ToString())+"')";
                    AlertMessage("", redirectUrl);

				}
				else if (Type == "Edit")
				{
					//修改文章
                    DTOWeb_Content content = CreateContent();
                    content.TITLE = txtTITLE.Text.Trim();
                    content.UpdateTime=DateTime.Now; 
					content.CONTENT=txtContent.Text;
                    content.SEQUENCE = txtSEQUENCE.Text == "" ? 0 : int.Parse(txtSEQUENCE.Text);
                    content.AuthorName = cbx_ispublish.Checked ? "xianshi" : "buxianshi";
                    content.UIWebDate = DateTime.Now;
	
					//修改文章附件
					ArrayList pubattachList = new ArrayList();
					// Each ticked "del" checkbox adds an attachment object holding only its
					// pubattachID, which marks it for deletion.
					for(int i=0;i<rpList.Items.Count;i++)
					{
						CheckBox attachDel = (CheckBox)rpList.Items[i].FindControl("del");
						if(attachDel.Checked)
						{
                            DTOWeb_Pubattach pubattach = new DTOWeb_Pubattach();
							HtmlInputHidden Hinput = (HtmlInputHidden)rpList.Items[i].FindControl("pubattachID");
							pubattach.pubattachID = Convert.ToInt32(Hinput.Value);
							pubattachList.Add(pubattach);
						}
					}
				
					//插入新增的附件
					ArrayList newPubattachList = new ArrayList();
					if(MultiFileUpload1.Files.Count>0)
					{
						for(int i=0;i<MultiFileUpload1.Files.Count;i++)
						{
                            DTOWeb_Pubattach pubattach = new DTOWeb_Pubattach();
							pubattach.TABLENAME	= "Content";
                            pubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
							pubattach.CONTENTTYPE =	MultiFileUpload1.Files[i].ContentType;
							pubattach.UPLOADTIME = DateTime.Now;
							pubattach.CONTENTSIZE =	MultiFileUpload1.Files[i].ContentLength;
                            if (Need_WaterMark.Value == "1")
                            {
                                if (pubattach.CONTENTTYPE == "image/jpg" || pubattach.CONTENTTYPE == "image/jpeg" || pubattach.CONTENTTYPE == "image/png" || pubattach.CONTENTTYPE == "image/pjpeg" || pubattach.CONTENTTYPE == "image/gif" || pubattach.CONTENTTYPE == "image/bmp" || pubattach.CONTENTTYPE == "image/x-png")
                                {
                                    pubattach.BINARY = WaterMark(MultiFileUpload1.Files[i].FileName, MultiFileUpload1.Files[i].PostedFile);
                                }
                                else
                                {
                                    Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
                                    Int32 len = MultiFileUpload1.Files[i].PostedFile.ContentLength;
                                    Byte[] arr = new Byte[len];
                                    stream.Read(arr, 0, len);
                                    pubattach.BINARY = arr;
                                }
                            }
                            else
                            {
                                Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
                                Int32 len = MultiFileUpload1.Files[i].PostedFile.ContentLength;
                                Byte[] arr = new Byte[len];
                                stream.Read(arr, 0, len);
                                pubattach.BINARY = arr;
                            }
							newPubattachList.Add(pubattach);
						}
					}
					

					//修改文章
					Busi_Content busiContent = new Busi_Content();
                    // New uploads and attachments to delete are passed together in one update
                    // call.
                    int flag = busiContent.UpdateContent(content, txtSubjectIDs.SelectedValue, newPubattachList, pubattachList); 

					if(flag!=1)
						throw new Exception("修改失败");

                    AlertMessage("修改成功", "NoticeAcceptList.aspx?IsName=" + UrlParam(IsName) + "&as_id=" + UrlParam(Request.QueryString["as_id"].ToString()),false);
				}
				else
					AlertMessage("非法访问", ConfigurationSettings.AppSettings["LogonOutRedirectPage"].ToString(), true);
			}
			catch(Exception ex)
			{
				// Every failure above, including parse, image and save errors, ends here as an
				// alert without a redirect.
				AlertMessage(ex.Message);
			}
		}
        #endregion

    }
}

/*
 * Serves one admin form for both creating and editing an accepts spot record with an optional
 * single image. Page_Load picks the mode from the AS_ID query value and stores it in Type, which
 * every later step branches on; on the first edit request bind fills the form from the stored
 * record and shows a link to its image. On submit, Submit1_ServerClick checks any uploaded file,
 * saves the record through the DAO, then calls OperatImage to store the image against the saved
 * ID. Non-admin users are held to their session department both when loading and when saving.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataCommon.SearchModel;
using System.Configuration;
namespace Admin.AcceptsSpotManager
{
	/// <summary>
	/// AcceptsSpotAdd 的摘要说明。
	/// </summary>
	public class AcceptsSpotAdd : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox txtAcceptsSpotAdd;
		protected System.Web.UI.WebControls.TextBox txtAcceptsSpotTime;
		protected System.Web.UI.WebControls.TextBox txtAcceptsSpotName;
		protected System.Web.UI.WebControls.TextBox txtAcceptsSpotTel;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected System.Web.UI.WebControls.TextBox txtCreatName;
		protected System.Web.UI.WebControls.TextBox txtCreatTime;
		protected System.Web.UI.WebControls.TextBox txtUpdateName;
		protected System.Web.UI.WebControls.TextBox txtUpdateTime;
		protected System.Web.UI.HtmlControls.HtmlTable tableUserInfo;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.CheckBox cbxIspublic;
		/// <summary>
		/// Department picker: SelectedValue carries the numeric department id and SelectedText its
		/// name, saved as AS_DeptID and AS_DeptName.
		/// </summary>
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
		protected System.Web.UI.WebControls.DropDownList ddl_Type;
		protected System.Web.UI.WebControls.TextBox txtLeadershipName;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		/// <summary>
		/// Single image upload; a ContentLength of 0 means no file was chosen, which every upload
		/// check below treats as "no image".
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile UP_FILE;
		protected System.Web.UI.WebControls.HyperLink hlk_image;
		protected System.Web.UI.WebControls.Label lbl_image;
		protected System.Web.UI.WebControls.TextBox txtweihuDept;
		protected System.Web.UI.WebControls.TextBox txtweihuName;
		protected System.Web.UI.WebControls.Label lblCount;
		protected System.Web.UI.WebControls.TextBox txtDynamicTitleByContent;
		/// <summary>
		/// Browse count, parsed with Convert.ToInt32 on save; txtSEQUENCE below is parsed as a
		/// decimal.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtCount;
		protected System.Web.UI.WebControls.TextBox txtSEQUENCE;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// First request only: admins may pick any department, while others get the picker
				// locked to the session's DeptName and orgDn, so new records land in their own
				// department.
				if(IsAdmin())
					this.SelectButton1.Enabled = true;
				else
				{
					this.SelectButton1.Enabled=false;
					this.SelectButton1.Readonly=true;
					this.SelectButton1.SelectedText=Session["DeptName"].ToString();
					this.SelectButton1.SelectedValue=Session["orgDn"].ToString();
				}
			}
            // A non-blank AS_ID switches to edit mode. This block runs on every request, postbacks
            // included, so Type is set again before the Submit1 click handler reads it, since Load
            // runs before postback events.
            if (Request.QueryString["AS_ID"] != null && Request.QueryString["AS_ID"].ToString().Trim() != "")
            {
                // Form values are loaded only on the first request; on postback the controls keep
                // the user's edits from view state, and rebinding would overwrite them.
                if (!IsPostBack)
                    bind(Convert.ToInt32(Request.QueryString["AS_ID"]));

                lblTitle.Text = "修改";
                Submit1.Value = "修改";
                Type = "Edit";
                tableUserInfo.Visible = true;
                // Locks the picker again on every edit request for non-admins, including admins'
                // absence of the first-request branch on postback.
                if (!IsAdmin())
                {
                    SelectButton1.Readonly = true;
                    SelectButton1.Enabled = false;
                }
            }
            else
            {
                // Add mode; Type is what OperatImage and the submit handler check to insert
                // instead of update.
                Type = "Add";
                //图片列表框在新增页面不显示
                tableUserInfo.Visible = false;
            }
		}

        #region 检测上传的文件类型是否正确
        /// <summary>
        /// 检测上传的文件类型是否正确
        /// </summary>
        /// <returns></returns>
        private bool CheckUploadFile()
        {
            // Returns true when nothing was posted, since the image is optional, or when the
            // posted content type is one of four image types; otherwise it alerts and returns
            // false, and the submit handler then saves nothing.
            bool blIs = false;
            HttpPostedFile objFile = UP_FILE.PostedFile;
            int intFileLength;
            intFileLength = objFile.ContentLength;

            //检验图片是否上传

            if (intFileLength != 0)
            {
                string strContentType = string.Empty;

                strContentType = objFile.ContentType;

                // The check uses the ContentType sent with the upload, not the file bytes, so a
                // file sent as image/png passes whatever its contents.
                if (strContentType == "image/pjpeg" || strContentType == "image/jpeg" || strContentType == "image/png" || strContentType == "image/gif")
                    blIs = true;
                else
                {
                    blIs = false;
                    AlertMessage("只能上传图片!请重新上传");
                }
            }
            else
                blIs = true;

            return blIs;
            
        }

        /// <summary>
        /// 检测图片是否上传
        /// </summary>
        /// <returns></returns>
        private bool IsUploadFile()
        {
            // True only when the upload carries at least one byte; the submit handler uses this to
            // decide whether OperatImage runs.
            bool blIs = false;
            HttpPostedFile objFile = UP_FILE.PostedFile;
            int intFileLength;
            intFileLength = objFile.ContentLength;

            if (intFileLength != 0)
                blIs = true;

            return blIs;
        }
        #endregion

		/// <summary>
		///  绑定数据
		/// </summary>
		private void bind(int as_id)
		{
			// Loads record as_id into the form and shows its image info. Any failure, including
			// the department check, ends in an alert with the exception's message, and the fields
			// not yet filled stay empty.
			DataAccess.DAOWeb_TB_ACCEPTSSPOT dao=new DataAccess.DAOWeb_TB_ACCEPTSSPOT();
            try
            {
                DataCommon.DTOWeb_TB_ACCEPTSSPOT model = dao.GetTB_ACCEPTSSPOTModel(as_id);
                // Non-admins may open only records of their own department: AS_DeptID must equal
                // the session orgDn converted to an integer, else the throw lands in the catch
                // below.
                if (!IsAdmin() && model.AS_DeptID != Convert.ToInt32(Session["orgDn"]))
                    throw new Exception("非法访问");
                txtAcceptsSpotName.Text=model.AS_Name;
                txtAcceptsSpotAdd.Text=model.AS_Address;
                txtAcceptsSpotTime.Text=model.AS_Accepdatetime;
                txtAcceptsSpotTel.Text=model.AS_Tel;
                txtLeadershipName.Text = model.AS_LeadershipName;
                txtEmail.Text=model.AS_Email;
                txtContent.Text=model.AS_Note;
                txtCreatName.Text=model.CreateUserName;
                txtCreatTime.Text=model.CreateTime.ToString();
                txtUpdateName.Text=model.UpdateUserName==""?"":model.UpdateUserName;
                txtUpdateTime.Text=model.UpdateTime.ToString();
                cbxIspublic.Checked =  model.IsPublic==1?true:false;
                SelectButton1.SelectedValue = model.AS_DeptID.ToString();
                SelectButton1.SelectedText = model.AS_DeptName;

                // Selects the stored type, then overwrites that list item's display text with the
                // type name saved on the record.
                ddl_Type.SelectedValue = model.AS_TypeID.ToString();
                ddl_Type.SelectedItem.Text = model.AS_TypeName;
                txtweihuDept.Text = model.AS_weihuDept;
                txtweihuName.Text = model.AS_weihuName;
                txtDynamicTitleByContent.Text = model.AS_DynamicTitleByContent;
                txtCount.Text = model.AS_BrowsCount.ToString();
                txtSEQUENCE.Text = model.AS_SEQUENCE.ToString();
                  
                DataAccess.DAOWeb_TB_ACCEPTSSPOTATTCH attchdao=new DataAccess.DAOWeb_TB_ACCEPTSSPOTATTCH();
 
                DataSet dt = attchdao.GetInfoByAS_ID(as_id);

                // isDSExists decides between the image link and the "no image" label.
                if(Common.PublicMethod.isDSExists(dt))
                {
                    this.hlk_image.Visible = true;
                    this.lbl_image.Visible = true;

                    // Through this page, edit mode deletes old attachments before inserting, so
                    // only row 0 is read.
                    int image_id = System.Convert.ToInt32(dt.Tables[0].Rows[0]["AA_ID"]);
                    string str = dt.Tables[0].Rows[0]["AA_FILENAME"].ToString();

                    // Keeps the part after the last backslash, e.g. C:\pics\hall.jpg gives
                    // hall.jpg; a name without a backslash stays whole.
                    string[] sWords = str.Split("\\".ToCharArray());

                    this.lbl_image.Text = "图片名字：" + sWords[sWords.Length-1].ToString();

                    // Link is the AdminUrl setting followed by Common/showimg.aspx and the
                    // attachment id, e.g. AA_ID=12.
                    this.hlk_image.NavigateUrl = System.Configuration.ConfigurationSettings.AppSettings["AdminUrl"] + "Common/showimg.aspx?AA_ID=" + image_id;

                }
                else
                {
                    this.lbl_image.Visible = true;
                    this.lbl_image.Text = "此受理点无图片";
                }

			}
			catch(Exception err)
			{
				AlertMessage(err.Message);
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Submit1_ServerClick and Page_Load before base.OnInit, so
		/// both handlers are in place before Load fires.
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// 操作图片
		/// </summary>
		private int OperatImage(int AS_ID)
		{
            // Reads the posted file into a byte array and stores it as the attachment of spot
            // AS_ID, returning the insert result; the submit handler treats 1 as success, and -1
            // remains if Type is neither mode. Database errors are rethrown carrying only their
            // message, which the submit handler shows as an alert.
            int t = -1;
            HttpPostedFile objFile = UP_FILE.PostedFile;

            int intFileLength;
            intFileLength = objFile.ContentLength;

            // Buffer sized to ContentLength; callers run this only after IsUploadFile returned
            // true, so the length is above zero.
            byte[] Content = new byte[intFileLength];

            System.IO.Stream objImage = objFile.InputStream;

            objImage.Read(Content, 0, intFileLength);
            DataCommon.DTOWeb_TB_ACCEPTSSPOTATTCH model = new DataCommon.DTOWeb_TB_ACCEPTSSPOTATTCH();

            model.AA_ImageContent = Content;
            model.AA_CONTENTSIZE = objFile.ContentLength;
            // FileName is whatever the client sent; bind later displays only the part after its
            // last backslash.
            model.AA_FILENAME = objFile.FileName;
            model.AA_ImageContentType = objFile.ContentType;
            model.AA_UPLOADTIME = DateTime.Now;
            model.AA_AS_ID = AS_ID;
			 DataAccess.DAOWeb_TB_ACCEPTSSPOTATTCH attachdao=new DataAccess.DAOWeb_TB_ACCEPTSSPOTATTCH();
			 try
			 {
				 if(Type == "Add")
				 {
					 t = attachdao.InsertTB_ACCEPTSSPOTATTCH(model);
				 }
				 else if(Type == "Edit")
				 {
					 // Edit deletes every existing attachment of the spot before inserting, so the
					 // new image replaces the old one instead of adding a second.
					 attachdao.DeleteTB_ACCEPTSSPOTATTCHByAS_ID(AS_ID);
					 t = attachdao.InsertTB_ACCEPTSSPOTATTCH(model);
				 }
			 }
			 catch(Exception err)
			 {
				 throw new Exception(err.Message);
			 }
			 return t;
		}
		/// <summary>
		/// Runs after Page_Load has set Type. Nothing is saved when CheckUploadFile rejects the
		/// file, and every exception in either branch, including parse errors from the count,
		/// sequence or creation time boxes, becomes an alert while the page stays.
		/// </summary>
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			int i=-1;
			if(CheckUploadFile())
			{
				DataAccess.DAOWeb_TB_ACCEPTSSPOT dao=new DataAccess.DAOWeb_TB_ACCEPTSSPOT();
				try
				{
					if(Type=="Add")
					{
                        DataCommon.DTOWeb_TB_ACCEPTSSPOT model = new DataCommon.DTOWeb_TB_ACCEPTSSPOT();
                        model.AS_Name=txtAcceptsSpotName.Text.Trim();
                        model.AS_Address=txtAcceptsSpotAdd.Text.Trim();
                        model.AS_Accepdatetime=txtAcceptsSpotTime.Text.Trim();
                        model.AS_Tel=txtAcceptsSpotTel.Text.Trim();
                        model.AS_weihuDept = txtweihuDept.Text;
                        model.AS_weihuName =txtweihuName.Text;
                        model.AS_LeadershipName = txtLeadershipName.Text;
                        model.AS_Email = txtEmail.Text;
                        model.AS_Note = txtContent.Text.Trim();
                        // The creator is the session's username, not a form value.
                        model.CreateUserName=Session["username"].ToString();
                        model.CreateTime=DateTime.Now;
                        model.IsPublic = cbxIspublic.Checked==true?1:0;
                        model.AS_DynamicTitleByContent = this.txtDynamicTitleByContent.Text;
                        model.AS_DeptID = Convert.ToInt32(this.SelectButton1.SelectedValue);
                        model.AS_DeptName = this.SelectButton1.SelectedText;
                        model.AS_TypeID = Convert.ToInt32(this.ddl_Type.SelectedValue);
                        model.AS_TypeName = this.ddl_Type.SelectedItem.Text;
                        // Count and sequence must parse, e.g. "0" and "1.5"; empty text throws a
                        // FormatException before the record is added.
                        model.AS_BrowsCount= Convert.ToInt32(txtCount.Text);
                        model.AS_SEQUENCE=Convert.ToDecimal(txtSEQUENCE.Text);
                        
                        // The returned DataSet's first cell holds the new record's ID; an empty
                        // result is treated as a failed insert.
                        DataSet ds = dao.AddTB_ACCEPTSSPOT(model);
						if (Common.PublicMethod.isDSExists(ds))
						{
							if(IsUploadFile())
							{
								int newID = int.Parse(ds.Tables[0].Rows[0][0].ToString());

								// The record is already saved here, so on image failure the user
								// goes to the edit page of the new ID to retry the upload there.
								if(OperatImage(newID) != 1)
								{
									AlertMessage("图片上传发生失败,请重新上传","AcceptsSpotAdd.aspx?AS_ID="+newID,false);
								}
								else
								{
                                    // Empty message, so only the GoToNextPage call is emitted as
                                    // script.
                                    AlertMessage("", "GoToNextPage('AcceptsSpotAdd.aspx','AcceptsSpotList.aspx')");
								}
							}
							else
							{
                                AlertMessage("", "GoToNextPage('AcceptsSpotAdd.aspx','AcceptsSpotList.aspx')");
							}
						}
						else
							throw new Exception("新增失败");
                        
					}
					else if(Type=="Edit")
					{
						//修改
                        DataCommon.DTOWeb_TB_ACCEPTSSPOT model = new DataCommon.DTOWeb_TB_ACCEPTSSPOT();
                        // The record ID comes from this request's query string, not from anything
                        // bind stored.
                        model.AS_ID=Convert.ToInt32(Request.QueryString["AS_ID"]);
                        // Ownership is checked again against the stored record on save, because
                        // the ID is taken from the query string of the postback itself.
                        if (!IsAdmin() && dao.GetTB_ACCEPTSSPOTModel(model.AS_ID).AS_DeptID != Convert.ToInt32(Session["orgDn"]))
                            throw new Exception("非法访问");
                        model.AS_Name=txtAcceptsSpotName.Text.Trim();
                        model.AS_Accepdatetime=txtAcceptsSpotTime.Text.Trim();
                        model.AS_Address=txtAcceptsSpotAdd.Text.Trim();
                        model.AS_Tel=txtAcceptsSpotTel.Text.Trim();
                        model.AS_Note=txtContent.Text.Trim();
                        // Creator fields are read back from the boxes bind filled; txtCreatTime
                        // must hold a parseable date such as the CreateTime.ToString() text
                        // written there.
                        model.CreateUserName=txtCreatName.Text;
                        model.CreateTime=Convert.ToDateTime(txtCreatTime.Text);
                        model.UpdateTime=DateTime.Now;
                        model.AS_LeadershipName = txtLeadershipName.Text;
                        model.AS_Email = txtEmail.Text;
                        model.UpdateUserName=Session["username"].ToString();
                        model.IsPublic = cbxIspublic.Checked == true ? 1 : 0;

                        model.AS_DeptID = Convert.ToInt32(this.SelectButton1.SelectedValue);
                        model.AS_DeptName = this.SelectButton1.SelectedText;
                        model.AS_TypeID = Convert.ToInt32(this.ddl_Type.SelectedValue);
                        model.AS_TypeName = this.ddl_Type.SelectedItem.Text;
                        model.AS_weihuDept=txtweihuDept.Text;
                        model.AS_weihuName=txtweihuName.Text;
                        model.AS_DynamicTitleByContent  = this.txtDynamicTitleByContent.Text;
                        model.AS_BrowsCount = System.Convert.ToInt32(this.txtCount.Text);
                        model.AS_SEQUENCE=Convert.ToDecimal(txtSEQUENCE.Text);
                        // Returns the affected row count; exactly 1 counts as success, anything
                        // else throws and is shown as an alert.
                        i = dao.UpdateTB_ACCEPTSSPOT(model);

						if(i==1)
						{
							if(IsUploadFile())
							{
                                int upfileID = Convert.ToInt32(Request.QueryString["AS_ID"]);

								if(OperatImage(upfileID) != 1)
								{
									AlertMessage("图片上传发生失败,请重新上传","AcceptsSpotAdd.aspx?AS_ID="+upfileID,false);
								}
								else
								{
                                    AlertMessage("修改成功!","AcceptsSpotList.aspx",false);
								}
							}
							else
							{
                                AlertMessage("修改成功!","AcceptsSpotList.aspx",false);
							}
						}
						else
							throw new Exception("修改失败");
					}
                    else
						AlertMessage("非法访问",ConfigurationSettings.AppSettings["LogonOutRedirectPage"].ToString(),true);
				}
				catch(Exception err)
				{
					AlertMessage(err.Message);
				}
			}
		}

		/// <summary>
		/// Mode for this request, "Add" or "Edit"; it is a plain field, not view state, so
		/// Page_Load must set it on every request.
		/// </summary>
		private string Type=string.Empty;
	}
}

/*
 * Backs an admin form that adds or edits one picture record, choosing the mode from the type query
 * value and the record from id. On first load Page_Load hides the button and preview that do not
 * fit the mode and, when editing, fills the form from the stored row via InitForm. Both buttons
 * post to btnAdd_Click, which builds a DTO in GetModel and inserts or updates through the DAO.
 * GetModel also stores any uploaded image: GetImageFileName checks its real format, AddFile builds
 * a random name under UpLoadUrlPath, and the file is written below the configured disk root before
 * the database call runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.PictureManager
{
    /// <summary>
    /// PicInfo 的摘要说明。
    /// </summary>
    public class PicInfo : ParentPage
    {
        protected System.Web.UI.WebControls.Image ImageUrl;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnModify;
        protected System.Web.UI.WebControls.TextBox txt_url;
        protected System.Web.UI.WebControls.TextBox txt_Seq;

        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.HtmlControls.HtmlTableRow sequence;

        protected string _oType = string.Empty;
        /// <summary>
        /// Fallback for Pic_ID when the query has no id; being -1 it fails every Pic_ID &gt; 0
        /// check, so no row is loaded.
        /// </summary>
        protected int _id = -1;

        protected System.Web.UI.WebControls.RadioButtonList rblType;

        protected System.Web.UI.HtmlControls.HtmlInputFile LogoFile;
        protected System.Web.UI.WebControls.CheckBox ddl_Type;
        DataCommon.DTOWeb_PictureInfo dto = new DataCommon.DTOWeb_PictureInfo();		//图片信息 dto
        DataAccess.DAOWeb_PictureInfo dao = new DataAccess.DAOWeb_PictureInfo();		//图片信息 dao

        /// <summary>
        /// Disk root prepended to the stored relative path when GetModel saves the upload.
        /// </summary>
        private string _webDirPath = System.Configuration.ConfigurationSettings.AppSettings["WePicPath"];
        /// <summary>
        /// URL prefix joined to the stored pic_path to show the current image in InitForm.
        /// </summary>
        private string _webDirPathx = System.Configuration.ConfigurationSettings.AppSettings["WebDirPathX"];

        #region property 图片的Id、操作类型

        public string SkinPath
        {
            get
            {
                return Skin;
            }
        }
        /// <summary>
        /// Re-reads the type query value on each access; when it is absent or empty the current
        /// _oType, initially empty, is returned, so neither the add nor the update branch runs.
        /// </summary>
        public string OType
        {
            get
            {
                if (Request["type"] != null && Request["type"].ToString() != string.Empty)
                    _oType = Request["type"].ToString();
                return _oType;
            }
        }

        /// <summary>
        /// Parsed from the id query value on each access; int.Parse throws on text that is not an
        /// integer, and _id is returned when id is missing or empty.
        /// </summary>
        public int Pic_ID
        {
            get
            {
                if (Request["id"] != null && Request["id"].ToString() != string.Empty)
                    return int.Parse(Request["id"].ToString());
                else return this._id;
            }
        }

        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only the first request sets up the form; on postbacks the controls keep their view
            // state.
            if (!this.IsPostBack)
            {
                #region 绑定数据
                // For add the edit button and the preview are hidden; for update the add button is
                // hidden and the stored row is loaded only when Pic_ID is positive.
                switch (this.OType)
                {
                    case "add":
                        this.btnModify.Visible = false;
                        this.ImageUrl.Visible = false;
                        break;
                    case "update":
                        this.btnAdd.Visible = false;

                        if (this.Pic_ID > 0)
                        {
                            DataSet ds = new DataSet();
                            ds = dao.GetPicById(this.Pic_ID);
                            // InitForm runs only when the query returned at least one row; with no
                            // match the fields stay blank.
                            if (ds != null && ds.Tables != null && ds.Tables[0].Rows.Count > 0)
                                this.InitForm(ds);
                        }
                        break;
                }
                #endregion
            }
        }


        /// <summary>
        /// 初始化创建页面
        /// </summary>
        /// <param name="oDs"></param>
        private void InitForm(DataSet oDs)
        {
            if (oDs.Tables[0].Rows.Count > 0)
            {
                this.txt_url.Text = oDs.Tables[0].Rows[0]["pic_url"].ToString();
                // SelectedValue must match one of the list's items; a stored pic_type outside the
                // list makes the list control throw.
                this.rblType.SelectedValue = oDs.Tables[0].Rows[0]["pic_type"].ToString();
                this.txt_Seq.Text = oDs.Tables[0].Rows[0]["sequence"].ToString();
                // pic_ispublic is stored as the text 1 or 0; only 1 ticks the box.
                this.ddl_Type.Checked = (oDs.Tables[0].Rows[0]["pic_ispublic"].ToString() == "1" ? true : false);
                // The preview URL is set only when a path is stored; otherwise the image control
                // keeps what the markup gives it.
                if (oDs.Tables[0].Rows[0]["pic_path"] != null && oDs.Tables[0].Rows[0]["pic_path"].ToString() != "")
                {
                    string path = oDs.Tables[0].Rows[0]["pic_path"].ToString();
                    ImageUrl.ImageUrl = this._webDirPathx + path;
                }

            }


        }

        /// <summary>
        ///  修改时提取未修改的图片信息；
        /// </summary>
        private DataCommon.DTOWeb_PictureInfo DTO_Modify()
        {
            // Reloads the stored row so GetModel can carry over values the form does not edit; if
            // Pic_ID is not positive or no row is found, an empty DTO is returned. Of the copied
            // fields, GetModel uses only CreateTime and Pic_path.
            DataCommon.DTOWeb_PictureInfo dto = new DataCommon.DTOWeb_PictureInfo();
            if (this.Pic_ID > 0)
            {
                DataSet oDs = new DataSet();
                oDs = dao.GetPicById(Pic_ID);
                if (oDs != null && oDs.Tables != null && oDs.Tables[0].Rows.Count > 0)
                {
                    dto.ID = System.Convert.ToInt32(oDs.Tables[0].Rows[0]["pic_id"]);
                    dto.Pic_type = oDs.Tables[0].Rows[0]["pic_type"].ToString();
                    dto.Pic_url = oDs.Tables[0].Rows[0]["pic_url"].ToString();
                    dto.Pic_path = oDs.Tables[0].Rows[0]["pic_path"].ToString();
                    dto.ModifyTime = oDs.Tables[0].Rows[0]["modifyTime"].ToString();
                    dto.CreateTime = oDs.Tables[0].Rows[0]["createTime"].ToString();
                    dto.Sequence = System.Convert.ToInt32(oDs.Tables[0].Rows[0]["sequence"]);
                    dto.Pic_ispublic = oDs.Tables[0].Rows[0]["pic_ispublic"].ToString();
                }
            }
            return dto;
        }




        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent wires both the add and the modify buttons to btnAdd_Click and Load
        /// to Page_Load; it runs before base.OnInit so the handlers are attached before the page's
        /// events fire.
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnModify.Click += new System.EventHandler(this.btnAdd_Click);

            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion


        #region 获得表单

        /// <summary>
        /// 从UI里获取DTO
        /// </summary>
        /// <returns></returns>
        private DataCommon.DTOWeb_PictureInfo GetModel()
        {
            dto = new DataCommon.DTOWeb_PictureInfo();
            dto.Pic_url = this.txt_url.Text.Trim();
            dto.Pic_ispublic = ddl_Type.Checked ? "1" : "0";

            string strFilePath, physicalPath;
            // An empty FileName means no file was chosen, so nothing is saved and, on update, the
            // stored pic_path is reused further down.
            if (LogoFile.PostedFile.FileName != "")
            {
                strFilePath = LogoFile.PostedFile.FileName;
                // Keeps only the part after the last backslash, so a full client path such as
                // C:\pics\a.png yields a.png; with no backslash LastIndexOf gives -1 and the whole
                // name is kept.
                strFilePath = strFilePath.Substring(strFilePath.LastIndexOf("\\") + 1);
                strFilePath = this.GetImageFileName(LogoFile.PostedFile, strFilePath);
                // AddFile swaps the base name for a random number and keeps the extension, e.g.
                // a.png becomes /images/48213.png; that relative path is what the database stores.
                dto.Pic_path = this.AddFile(strFilePath, this.UpLoadUrlPath);
                physicalPath = dto.Pic_path;
                // The URL-style path becomes a disk path by swapping slashes for the platform
                // separator and prefixing _webDirPath, e.g. /images/48213.png turns into
                // _webDirPath followed by \images\48213.png on Windows.
                physicalPath = physicalPath.Replace("/", System.IO.Path.DirectorySeparatorChar.ToString());
                physicalPath = _webDirPath + physicalPath;
                // The file is written here, before btnAdd_Click calls the DAO; GetImageFileName
                // rewound the input stream, so the whole upload is saved.
                LogoFile.PostedFile.SaveAs(physicalPath);
            }

            // Convert.ToInt32 throws on empty or non-integer text; the exception reaches the catch
            // in btnAdd_Click, which shows a generic alert.
            dto.Sequence = System.Convert.ToInt32(txt_Seq.Text.Trim());
            dto.Pic_type = rblType.SelectedValue;
            // Both dates are stored as yyyy-MM-dd text; for update CreateTime is replaced below by
            // the stored value.
            dto.ModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd");
            dto.CreateTime = System.DateTime.Now.ToString("yyyy-MM-dd");

            // Editing keeps the original creation date and, without a new upload, the stored image
            // path, both read back through DTO_Modify.
            if (OType == "update")
            {
                dto.ID = this.Pic_ID;

                DataCommon.DTOWeb_PictureInfo oDTO = new DataCommon.DTOWeb_PictureInfo();
                oDTO = this.DTO_Modify();
                dto.CreateTime = oDTO.CreateTime;
                if (LogoFile.PostedFile.FileName == "")
                    dto.Pic_path = oDTO.Pic_path;
            }

            return dto;
        }


        #endregion

        #region 上传文件

        /// <summary>
        /// Fixed URL prefix for uploads; it ends with a slash because GetSavaToDBFilePath only
        /// concatenates it with the file name.
        /// </summary>
        public string UpLoadUrlPath
        {
            get { return "/images/"; }
        }


        #region 避免重名
        /// <summary>
        /// GetRandomNumber,获取当前时间的随机值
        /// </summary>
        /// <returns></returns>
        private string GetRandomNumber()
        {
            //获取当前时间的随机值
            int iTick = int.Parse(DateTime.Now.Ticks.ToString().Substring(0, 8));
            // iTick takes the first eight digits of the tick count, so it is at most 99,999,999
            // and fits in an int; Next(iTick) returns a value from 0 to iTick - 1, which becomes
            // the new base name.
            Random Rnd;
            Rnd = new Random();
            return Rnd.Next(iTick).ToString();
        }

        /// <summary>
        /// GetExtension 获得扩展名
        /// </summary>
        /// <param name="FILENAME"></param>
        /// <returns></returns>
        private string GetExtension(string FILENAME)
        {
            // Returns everything from the last dot on, dot included: photo.JPG gives i = 5 and
            // .JPG. A name with no dot gives i = -1, Substring throws, and the save ends in
            // btnAdd_Click's catch.
            int i = FILENAME.LastIndexOf(".");
            string str = FILENAME;
            string StrExtension = str.Substring(i, str.Length - i);
            return StrExtension;
        }

        /// <summary>
        /// 按上传内容的图片格式确定文件名的扩展名
        /// </summary>
        /// <param name="postedFile"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetImageFileName(HttpPostedFile postedFile, string fileName)
        {
            // Lowercased to compare with the codec patterns, which are lowercased too.
            string extension = GetExtension(fileName).ToLower();
            // Decoding the stream reveals the actual image format; data that is not an image makes
            // FromStream throw.
            System.Drawing.Image image = System.Drawing.Image.FromStream(postedFile.InputStream);
            try
            {
                foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
                {
                    // Finds the decoder for the image's real format by comparing format GUIDs.
                    if (codec.FormatID == image.RawFormat.Guid)
                    {
                        // FilenameExtension is a semicolon-separated list such as *.png; the
                        // client name is kept when its extension appears in it.
                        string[] patterns = codec.FilenameExtension.ToLower().Split(';');
                        foreach (string pattern in patterns)
                        {
                            if (pattern == "*" + extension)
                                return fileName;
                        }
                        // Otherwise the name becomes image plus the codec's first extension, e.g.
                        // a PNG uploaded as a.jpg gives image.png; only the extension matters,
                        // since AddFile replaces the base name.
                        return "image" + patterns[0].Substring(1);
                    }
                }
            }
            finally
            {
                // Runs on every exit from the loop: the image is released and the stream rewound
                // to 0, so SaveAs in GetModel writes the file from its first byte.
                image.Dispose();
                postedFile.InputStream.Position = 0;
            }
            // Reached only when no installed decoder matches the image's format.
            throw new ArgumentException("fileName");
        }

        /// <summary>
        /// 返回存储数据库中的相对路径
        /// </summary>
        /// <param name="UpLoadUrlPath">虚拟目录部分：/UpDir/Content/Picture</param>
        /// <param name="strFileName">文件名：80808/1IUHJG130000.jpg</param>
        /// <returns></returns>
        private string GetSavaToDBFilePath(string UpLoadUrlPath, string strFileName)
        {
            return UpLoadUrlPath + strFileName;
        }
        #endregion

        /// <summary>
        /// 生成上传文件在数据库中保存的路径
        /// </summary>
        /// <param name="fileName">原文件名</param>
        /// <param name="path">服务器端虚拟目录部分：/UpDir/Content/Picture</param>
        /// <returns></returns>
        public string AddFile(string fileName, string path)
        {
            string savefile = "";
            #region   获得数据库值
            string extension = GetExtension(fileName);//获得原文件名的扩展名
            fileName = GetRandomNumber() + extension;				//获得新文件名
            savefile = GetSavaToDBFilePath(path, fileName);		//存储到数据库中文件的格式
            #endregion
            return savefile;
        }
        #endregion

        #region 保存方法

        /// <summary>
        /// Serves both the add and the modify buttons; OType picks insert or update. A DAO result
        /// below 1 counts as failure; on success the script alerts and sends the browser to
        /// PicList.aspx.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                dao = new DataAccess.DAOWeb_PictureInfo();
                dto = GetModel();
                int result = -1;

                switch (OType)
                {
                    case "add":
                        result = dao.InsertPicInfo(dto);
                        if (result < 1)
                            Response.Write("<script language=javascript>alert('新增失败！');</script>");
                        else
                            Response.Write("<script language=javascript>alert('新增成功！');location.href='PicList.aspx';</script>");
                        break;
                    case "update":
                        result = dao.UpdatePicInfo(dto);
                        if (result < 1)
                            Response.Write("<script language=javascript>alert('修改失败！');</script>");
                        else
                            Response.Write("<script language=javascript>alert('修改成功！');location.href='PicList.aspx';</script>");
                        break;
                }
            }
            catch
            {
                // Any exception from GetModel or the DAO, such as a bad sequence, a name without a
                // dot or a non-image upload, ends here with one generic alert registered as a
                // startup script.
                this.Page.RegisterStartupScript("提示", "<script language=javascript>alert('外部组件发生异常。');</script>");
            }
        }

        #endregion

    }
}

/*
 * Edits a single product record for a company in one of three modes chosen by the query-string
 * "type": add, update or audit. Page_Load fills the type dropdown, then shows only the buttons for
 * that mode. When a productID is given, it also loads the product and its picture. Add and modify
 * both post to btnAdd_Click, which builds a DTO from the form with GetModel and saves it. If a
 * file was chosen, that handler stores it as an attachment through InsertPubattach. The two audit
 * buttons write the product's audit flag and move on to the product list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO; //文件处理用的命名空间
using System.Configuration; //读取web.config配置文件中自定义变量的命名空间

namespace Admin.CompanyInfoManager
{
	/// <summary>
	/// productInfo 的摘要说明。
	/// </summary>
	public class productInfo : ParentPage
	{  
         protected System.Web.UI.HtmlControls.HtmlInputFile LogoFile;
         protected System.Web.UI.WebControls.Image ImageUrl;
         protected System.Web.UI.WebControls.Button btnAdd;
         protected System.Web.UI.WebControls.Button btnCancel;
         protected System.Web.UI.WebControls.Button btnModify;
         protected System.Web.UI.WebControls.TextBox txtModel;
         protected System.Web.UI.WebControls.TextBox txtBrand;
         protected System.Web.UI.WebControls.TextBox txtPrice;
         protected System.Web.UI.WebControls.TextBox txtAddress;
         protected System.Web.UI.WebControls.TextBox txtProductName;
         protected System.Web.UI.WebControls.TextBox txtDesc;
         protected System.Web.UI.WebControls.Button btnAuditNo;
         protected System.Web.UI.WebControls.Button btnAuditOK;
         protected System.Web.UI.WebControls.DropDownList ddlType;
		
		/// <summary>
		/// Read-only wrapper over Skin from ParentPage.
		/// </summary>
		public string SkinPath
		{
			get{return Skin;}
		}
		/// <summary>
		/// A missing or empty "type" leaves _oType empty, so no case in Page_Load or btnAdd_Click
		/// matches and nothing is loaded or saved.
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
		/// Falls back to _companyID (-1) when the parameter is absent; int.Parse throws on a
		/// non-numeric value.
		/// </summary>
		public int companyID
		{
			get
            {
                if (Request["companyID"] != null && Request["companyID"].ToString() != string.Empty)
                    return int.Parse(Request["companyID"].ToString());
				return _companyID;
            }
		}
		/// <summary>
		/// Same rule as companyID; the -1 fallback fails the productID &gt; 0 checks in Page_Load,
		/// so no record is loaded.
		/// </summary>
		public int productID
		{
			get
            {
                if (Request["productID"] != null && Request["productID"].ToString() != string.Empty)
                    return int.Parse(Request["productID"].ToString());
				return _productID;
            }
		}
		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{   
            // Set on every request so the client check() still runs before these buttons post
            // back.
            btnAdd.Attributes["onClick"]="javascript:return check();";
            btnModify.Attributes["onClick"]="javascript:return check();";
			if (!Page.IsPostBack)
			{
                // Must run before InitForm, which selects a type by value and needs the items to
                // be present.
                BindType();
				switch (OType)
                {
				    case "add":
				    {
						// In add mode there is no stored picture and no record to audit, so those
						// controls are hidden.
						btnModify.Visible=false;
						ImageUrl.Visible=false;
						btnAuditNo.Visible=false;
						btnAuditOK.Visible=false;
						break;
				    }
				    case "update":
				    {
						btnAdd.Visible=false;
						if (productID > 0)
						{
							companyDAO = new  DataAccess.DAOWeb_CompanyInfo();
							DataSet ds=new DataSet();
							ds=companyDAO.GetProductByID(productID.ToString());
							// The form is filled only when the first table has a row; otherwise it
							// stays empty.
							if(ds!=null && ds.Tables!=null && ds.Tables[0].Rows.Count>0)
								InitForm(ds);

						}
						btnAuditNo.Visible=false;
						btnAuditOK.Visible=false;
						break;
				    }
				    case "audit":
				    {						
						// Audit mode loads the same data but leaves only the two audit buttons
						// visible.
						if (productID > 0)
						{
							companyDAO = new  DataAccess.DAOWeb_CompanyInfo();
							DataSet ds=new DataSet();
							ds=companyDAO.GetProductByID(productID.ToString());
							if(ds!=null && ds.Tables!=null && ds.Tables[0].Rows.Count>0)
								InitForm(ds);
						}
						btnModify.Visible=false;
						btnAdd.Visible=false;
						break;
				    }
				}
			}
		}

		#endregion

        private void BindType()
        {
            companyDAO = new DataAccess.DAOWeb_CompanyInfo();
            DataSet ds = companyDAO.GetProductType();
            // The list shows each type's name and posts its code.
            ddlType.DataSource = ds.Tables[0].DefaultView;
            ddlType.DataTextField = "name";
            ddlType.DataValueField = "code";
            ddlType.DataBind();
            // The placeholder has the same text and value, so an unchosen type reaches GetModel as
            // that string in both type fields.
            ddlType.Items.Insert(0, new ListItem("请选择", "请选择"));
        }

		#region InitForm初始化表单
		private void InitForm(DataSet oDs)
		{ 
			// Table 0 holds the product fields and table 1 its attachment, so the data set needs
			// both tables once table 0 has a row.
			if(oDs.Tables[0].Rows.Count>0)
			{  txtBrand.Text=oDs.Tables[0].Rows[0]["Brand"].ToString();
               txtAddress.Text=oDs.Tables[0].Rows[0]["Address"].ToString();
               txtPrice.Text=oDs.Tables[0].Rows[0]["Price"].ToString();
               txtDesc.Text=oDs.Tables[0].Rows[0]["desc"].ToString();
               txtModel.Text=oDs.Tables[0].Rows[0]["model"].ToString();
               txtProductName.Text=oDs.Tables[0].Rows[0]["productName"].ToString();
               // An empty typecode selects the placeholder item; otherwise the stored code is
               // selected.
               ddlType.SelectedValue=(oDs.Tables[0].Rows[0]["typecode"].ToString()!=""?oDs.Tables[0].Rows[0]["typecode"].ToString():(ddlType.SelectedValue="请选择"));
                if(oDs.Tables[1].Rows.Count>0 && oDs.Tables[1].Rows[0]["pubattachID"]!=null && oDs.Tables[1].Rows[0]["pubattachID"].ToString()!="")
                 { string OWebDirPathX=ConfigurationSettings.AppSettings["WebDirPathX"];                        
                   // The picture URL is the WebDirPathX app setting followed by the stored
                   // FILEPATH, e.g. "/files/" and "a.jpg" give "/files/a.jpg".
                   ImageUrl.ImageUrl=OWebDirPathX+oDs.Tables[1].Rows[0]["FILEPATH"].ToString();

                 }
                
			}
		}
		#endregion
      
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// 不要使用代码编辑器修改此调用。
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
			this.btnAuditOK.Click += new System.EventHandler(this.btnAuditOK_Click);
			this.btnAuditNo.Click += new System.EventHandler(this.btnAuditNo_Click);
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnModify.Click += new System.EventHandler(this.btnAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
        #region 返回实体对象
        
        //商品组装
        private DataCommon.DTOWeb_ProductInfo GetModel()
        {
            // ID is filled only in update mode; for an add it keeps the DTO's default.
            DataCommon.DTOWeb_ProductInfo md = new  DataCommon.DTOWeb_ProductInfo();
            if (OType=="update")
                md.ID = productID;
            md.companyID = companyID;
            md.desc = Convert.ToString(txtDesc.Text.Trim());
            md.model = Convert.ToString(txtModel.Text.Trim());
            md.productName = Convert.ToString(txtProductName.Text.Trim());
            // type takes the visible name and typeCode the posted code of the same selected item.
            md.type = Convert.ToString(ddlType.SelectedItem.Text);
            md.typeCode=Convert.ToString(ddlType.SelectedValue);
            md.Brand = Convert.ToString(txtBrand.Text.Trim());
            md.Price = Convert.ToString(txtPrice.Text.Trim());
            md.Address = Convert.ToString(txtAddress.Text.Trim());
            return md;
        }
        #endregion
        #region 上传文件(图片)
        //商品Logo上传
 		public int InsertPubattach(int result)
		{   
			DataCommon.DTOWeb_Pubattach _model =new DataCommon.DTOWeb_Pubattach();
			Common.Busi_UploadHelp uploadHelp=new Common.Busi_UploadHelp();
			DataAccess.DAOWeb_Pubattach pubattachDao=new DataAccess.DAOWeb_Pubattach();			
			int resultint=-1;
			
			// The attachment is tied to its record by this table name plus TABLEID, here the
			// product id passed in as result.
			_model.TABLENAME="productInfo";
			string file = LogoFile.PostedFile.FileName;
			// Some browsers send the full client path; keeping the text after the last backslash
			// turns "C:\pics\logo.png" into "logo.png". A name with no backslash gives -1 + 1 = 0
			// and stays whole.
			int index = file.LastIndexOf(@"\");
			file = file.Substring(index + 1);
			_model.FILENAME = file;
			_model.CONTENTTYPE= LogoFile.PostedFile.ContentType;
			_model.UPLOADTIME= System.DateTime.Now;
			_model.CONTENTSIZE=  LogoFile.PostedFile.ContentLength;
			Stream filestream= LogoFile.PostedFile.InputStream;
			int i= LogoFile.PostedFile.ContentLength;
			// The whole upload is read into one in-memory buffer sized from ContentLength.
			byte[] b=new byte[i];
			filestream.Read(b,0,i);
			_model.BINARY=b;
			_model.TABLEID=result;
			uploadHelp.AddFile(_model);
			// Called with the same TABLEID and table name as the new row, before that row is
			// inserted.
			pubattachDao.DeletePubattachByTableID(result,"productInfo");
			resultint=pubattachDao.InsertPubattach(_model);
			// Both callers ignore this value; the product save result alone decides which alert is
			// shown.
			return resultint;
		}
        #endregion 
        #region 保存信息
        /// <summary>
        /// Handles both the Add and Modify buttons, which are wired to this method; OType picks
        /// insert or update.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {      int resultint=-1;
                 companyDAO = new DataAccess.DAOWeb_CompanyInfo();
               DataCommon.DTOWeb_CompanyInfo OcompanyModel = new  DataCommon.DTOWeb_CompanyInfo();
               DataCommon.DTOWeb_ProductInfo OproductModel = new  DataCommon.DTOWeb_ProductInfo();
               OproductModel=GetModel();
            switch (OType)
                {
				    case "add":

                       // The returned value is the success test (below 1 fails) and also becomes
                       // the attachment's TABLEID; an empty FileName means no file was chosen, so
                       // no attachment is written.
                       resultint=companyDAO.InsertProduct(OproductModel);
                        //添加附件
                        if(LogoFile.PostedFile.FileName!="")
                          InsertPubattach(resultint);   
						// On success the browser goes to the owning company's edit page, e.g.
						// companyID 7 leads to companyInfo.aspx?id=7&type=update.
						if(resultint<1)
							Response.Write("<script language=javascript>alert('新增失败！');</script>");
						else
                             Response.Write("<script language=javascript>alert('新增成功！');location.href='companyInfo.aspx?id="+companyID.ToString()+"&type=update';</script>");
                     break;
				    case "update":
                        // In update mode the product id from the query string ties any new
                        // attachment to the record.
                        resultint=companyDAO.UpdateProduct(OproductModel);
                        //修改附件
                        if(LogoFile.PostedFile.FileName!="")
                          InsertPubattach(OproductModel.ID);   
						if(resultint<1)
							Response.Write("<script language=javascript>alert('修改失败！');</script>");
						else
                            Response.Write("<script language=javascript>alert('修改成功！');location.href='companyInfo.aspx?id="+companyID.ToString()+"&type=update';</script>");
                    break;
                }
		}
		#endregion
        #region 审核
        private void btnAuditOK_Click(object sender, System.EventArgs e)
		{ int resultint=-1;
           DataCommon.DTOWeb_ProductInfo ProductInfo=new DataCommon.DTOWeb_ProductInfo(); 
		    companyDAO = new DataAccess.DAOWeb_CompanyInfo();
		    // The approve handler writes isAudit "1" and the reject handler below writes "2"; only
		    // ID and isAudit are set on this DTO.
		    ProductInfo.isAudit="1";
			ProductInfo.ID=productID;			
			resultint=companyDAO.UpdateProductInfoAudit(ProductInfo);
			// The redirect path on success is relative to this page's folder.
			if(resultint<1)
				Response.Write("<script language=javascript>alert('审核失败！');</script>");
			else
			   Response.Write("<script language=javascript>location.href='../admin/CompanyInfoManager/product_list.aspx';</script>");
		}

		private void btnAuditNo_Click(object sender, System.EventArgs e)
		{ int resultint=-1;
            DataCommon.DTOWeb_ProductInfo ProductInfo=new DataCommon.DTOWeb_ProductInfo();
			companyDAO = new DataAccess.DAOWeb_CompanyInfo();
			
			ProductInfo.isAudit="2";
			ProductInfo.ID=productID;
			resultint=companyDAO.UpdateProductInfoAudit(ProductInfo);
			if(resultint<1)
				Response.Write("<script language=javascript>alert('审核失败！');</script>");
			else
			   Response.Write("<script language=javascript>location.href='../admin/CompanyInfoManager/product_list.aspx';</script>");
		}
		#endregion

		#region 变量定义
		
        /// <summary>
        /// Fallback values for the query-string properties; -1 marks an absent companyID or
        /// productID.
        /// </summary>
        protected string _oType = string.Empty;
		protected int _companyID = -1;
        protected int _productID=-1;
		/// <summary>
		/// Each method assigns a new instance before use.
		/// </summary>
		private DataAccess.DAOWeb_CompanyInfo companyDAO = null;
		DataSet ds_product = new DataSet();
		#endregion
	}
}

/*
 * Backs an admin form that creates or edits one company record, chosen by the query string:
 * type=add shows an empty form, and type=update loads the record for id through DAOWeb_CompanyInfo
 * and fills the controls. On submit, GetModal copies the controls into a DTOWeb_CompanyInfo, which
 * is inserted or updated, and an uploaded logo is stored as an attachment tied to the company's
 * ID. In update mode the page also lists the company's products in a grid with per-row checkboxes,
 * edit links and bulk delete, and two buttons set the audit state. Results are reported by writing
 * a script alert into the response, often followed by a redirect to companyList.aspx.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;

namespace Admin.CompanyInfoManager
{
	/// <summary>
	/// Skin and AlertMessage come from ParentPage. A new instance serves each request, so
	/// companyDAO and ds_product start empty on every postback.
	/// </summary>
	public class companyInfo : ParentPage
	{
		#region WEB控件

		protected System.Web.UI.WebControls.TextBox txt_account;
        protected System.Web.UI.WebControls.TextBox txt_pwd;
		protected System.Web.UI.WebControls.DropDownList ddl_property;
		protected System.Web.UI.WebControls.TextBox txt_companyName;
		protected System.Web.UI.WebControls.TextBox txt_regTime;
		protected System.Web.UI.WebControls.TextBox txt_regAddress;
		protected System.Web.UI.WebControls.TextBox txt_regMoney;
		protected System.Web.UI.WebControls.TextBox txt_bossName;
		protected System.Web.UI.WebControls.TextBox txt_principal;
		protected System.Web.UI.WebControls.TextBox txt_employeeNum;
		protected System.Web.UI.WebControls.TextBox txt_tecNum;
		protected System.Web.UI.WebControls.TextBox txt_address;
		protected System.Web.UI.WebControls.TextBox txt_postcode;
		protected System.Web.UI.WebControls.TextBox txt_tel;
		protected System.Web.UI.WebControls.TextBox txt_fax;
		protected System.Web.UI.WebControls.TextBox txt_url;
		protected System.Web.UI.WebControls.CheckBox chk_iso;
		protected System.Web.UI.WebControls.CheckBox chk_gaoxin;
		protected System.Web.UI.WebControls.TextBox txt_other;
		protected System.Web.UI.WebControls.TextBox txt_desc;
		protected System.Web.UI.WebControls.TextBox txt_linkMan;
		protected System.Web.UI.WebControls.TextBox txt_linkTel;
		protected System.Web.UI.WebControls.TextBox txt_Email;
		protected System.Web.UI.WebControls.DataGrid dg_prodect;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Button btn_add;
		protected System.Web.UI.WebControls.Button btn_cancel;
		protected System.Web.UI.WebControls.Button btn_Modify;
		protected System.Web.UI.WebControls.TextBox txt_EnglishName;
		protected System.Web.UI.WebControls.TextBox txt_sequence;
		protected System.Web.UI.WebControls.RadioButtonList rBtn_isOK;
		protected System.Web.UI.WebControls.RadioButtonList rBtn_isMarket;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator4;
		protected System.Web.UI.WebControls.Panel p_productInfo;
		protected System.Web.UI.WebControls.TextBox txtProduct;
		protected System.Web.UI.WebControls.TextBox txtProject;
		protected System.Web.UI.WebControls.TextBox txtBrand;
		protected System.Web.UI.WebControls.TextBox txtClient;
		protected System.Web.UI.WebControls.RadioButtonList rbtIsOEM;
		protected System.Web.UI.WebControls.TextBox txtConfirmPwd;
		protected System.Web.UI.WebControls.Label lblPwdMsg;
		protected System.Web.UI.WebControls.Label lblConfrimPwdMsg;
		protected System.Web.UI.WebControls.Image ImageUrl;
		protected System.Web.UI.HtmlControls.HtmlInputFile LogoFile;
		protected System.Web.UI.WebControls.Button btnAuditNO;
		protected System.Web.UI.WebControls.Button btnAuditOK;
		protected System.Web.UI.WebControls.TextBox txtFRCode;
		protected System.Web.UI.WebControls.DropDownList ddlsheng;
		#endregion

		#region 属性
		/// <summary>
		/// Stays empty unless the query string carries a non-empty type. When it does, OType stores
		/// that value here and returns it.
		/// </summary>
		protected string _oType=string.Empty;
		/// <summary>
		/// Exposes the base page's Skin, which Page_Load uses to build the delete image path one
		/// folder up.
		/// </summary>
		public string SkinPath
		{
			get
			{
				return this.Skin;
			}
		}
		public string OType
		{
			get
			{
				if( ( Request["type"] != null ) && ( Request["type"].ToString() != string.Empty ) )
					_oType = Request["type"].ToString();
				return _oType;
			}
		}

		protected int _id=-1;
		/// <summary>
		/// A non-empty query-string id always wins, and the setter only changes the fallback. A
		/// non-numeric id makes int.Parse throw. With no id the result is -1, which the ID &gt; 0
		/// check in Page_Load treats as no record.
		/// </summary>
		public int ID
		{
			get
			{
				if( ( Request["id"] != null ) && ( Request["id"].ToString() != string.Empty ) )
					return int.Parse(Request["id"].ToString());
				else
					return _id;
			}
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// Each handler creates this before use. InitForm relies on the instance that Page_Load
		/// creates in update mode.
		/// </summary>
		DAOWeb_CompanyInfo companyDAO = null;
        DataSet ds_product = new DataSet();
		#endregion

		#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!Page.IsPostBack)
            {
                // With a Skin value of X, this gives ../X/images/delete.gif.
                SubjectDelete.ImageUrl = "../" + this.SkinPath + "/images/delete.gif";
                // The client-side del() result decides whether the image button posts back.
                // Returning false cancels the postback, so SubjectDelete_Click does not run.
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";
                // This runs only on the first request. On postbacks the controls keep their posted
                // and view-state values, so a reload never overwrites the user's edits.
                switch (OType)
                {
                    case "add":
                        // Add mode hides everything that needs an existing record: the modify
                        // button, product panel, logo preview and both audit buttons.
                        btn_Modify.Visible = false;
                        p_productInfo.Visible = false;

                        lblConfrimPwdMsg.Visible = false;
                        lblPwdMsg.Visible = false;

                        ImageUrl.Visible = false;
                        btnAuditNO.Visible = false;
                        btnAuditOK.Visible = false;

                        break;
                    case "update":
                        btn_add.Visible = false;

                        // A missing id gives -1, which skips loading. The form then stays empty,
                        // with only the add button hidden.
                        if (ID > 0)
                        {
                            companyDAO = new DAOWeb_CompanyInfo();
                            DataSet ds = new DataSet();
                            ds = companyDAO.GetCompanyByID(ID.ToString());
                            // InitForm is called only when the first table holds at least one row.
                            if ((ds != null) && (ds.Tables != null) && (ds.Tables[0].Rows.Count > 0))
                                InitForm(ds);
                        }
                        break;
                    default:
                        break;
                }

                // CheckForm runs in the browser before either submit button posts. Returning false
                // stops the postback.
                btn_add.Attributes.Add("onclick", "return CheckForm();");
                btn_Modify.Attributes.Add("onclick", "return CheckForm();");
            }
		}

		/// <summary>
		/// Copies the first row of table 0 into the controls, binds the product grid and reads
		/// table 1 as the attachment list. It uses companyDAO and ID, so it depends on Page_Load
		/// creating the DAO first.
		/// </summary>
		private void InitForm(DataSet ds)
		{
			if(ds.Tables[0].Rows.Count>0)
			{
				txt_account.Text = ds.Tables[0].Rows[0]["account"].ToString();
				txt_address.Text = ds.Tables[0].Rows[0]["address"].ToString();
				txt_bossName.Text = ds.Tables[0].Rows[0]["bossName"].ToString();
				txt_companyName.Text = ds.Tables[0].Rows[0]["companyName"].ToString();
				txt_desc.Text = ds.Tables[0].Rows[0]["desc"].ToString();
				txt_Email.Text =ds.Tables[0].Rows[0]["email"].ToString();
				txt_employeeNum.Text = ds.Tables[0].Rows[0]["employeeNum"].ToString();
				txt_EnglishName.Text = ds.Tables[0].Rows[0]["EnglishName"].ToString();
				txt_fax.Text = ds.Tables[0].Rows[0]["fax"].ToString();
				txt_linkMan.Text = ds.Tables[0].Rows[0]["linkMan"].ToString();
				txt_linkTel.Text = ds.Tables[0].Rows[0]["linkTel"].ToString();
				txt_other.Text = ds.Tables[0].Rows[0]["other"].ToString();
				txt_postcode.Text = ds.Tables[0].Rows[0]["postcode"].ToString();
				txt_principal.Text = ds.Tables[0].Rows[0]["principal"].ToString();
				// Setting SelectedValue to a value that is not among the list items throws, so
				// regSheng must match one of the ddlsheng items.
				ddlsheng.SelectedValue = ds.Tables[0].Rows[0]["regSheng"].ToString();
				txt_regAddress.Text = ds.Tables[0].Rows[0]["regAddress"].ToString();
				txt_regMoney.Text = ds.Tables[0].Rows[0]["regMoney"].ToString();
				txt_regTime.Text = ds.Tables[0].Rows[0]["regTime"].ToString();
				txt_tecNum.Text = ds.Tables[0].Rows[0]["tecNum"].ToString();
				txt_tel.Text = ds.Tables[0].Rows[0]["tel"].ToString();
				txt_url.Text = ds.Tables[0].Rows[0]["companyUrl"].ToString();
				txt_sequence.Text = ds.Tables[0].Rows[0]["sequence"].ToString();
                // These flags are stored as text. Only exactly "1" checks the box; "0", empty or
                // DBNull leave it unchecked.
                chk_iso.Checked = ((ds.Tables[0].Rows[0]["iso"].ToString() == "1") ? true : false);
                chk_gaoxin.Checked = ((ds.Tables[0].Rows[0]["gaoxin"].ToString() == "1") ? true : false);
				ddl_property.SelectedValue = ds.Tables[0].Rows[0]["property"].ToString();
                txtProduct.Text = ds.Tables[0].Rows[0]["product"].ToString();
                txtProject.Text = ds.Tables[0].Rows[0]["project"].ToString();
                txtBrand.Text = ds.Tables[0].Rows[0]["brand"].ToString();
                txtClient.Text = ds.Tables[0].Rows[0]["client"].ToString();
                // An empty IsOEM leaves the list's markup default in place rather than forcing a
                // value.
                if (ds.Tables[0].Rows[0]["IsOEM"].ToString() != "")
                    rbtIsOEM.SelectedValue = ds.Tables[0].Rows[0]["IsOEM"].ToString();

                // Any value other than "1", including DBNull, selects "0", so one of the two
                // options is always selected.
                if (ds.Tables[0].Rows[0]["isMarket"].ToString() == "1")
                    rBtn_isMarket.SelectedValue = "1";
                else
                    rBtn_isMarket.SelectedValue = "0";
                if (ds.Tables[0].Rows[0]["isOK"].ToString() == "1")
                    rBtn_isOK.SelectedValue = "1";
                else
                    rBtn_isOK.SelectedValue = "0";
				//绑定产品
				ds_product = companyDAO.GetProductByCompanyID(ID.ToString());
				// The grid is bound only when products exist. With none it stays unbound and its
				// Items collection is empty.
				if(ds_product.Tables[0].Rows.Count>0)
				{
					dg_prodect.DataSource = ds_product;
					dg_prodect.DataBind();
				}

				//附件
				if(ds.Tables[1].Rows.Count>0)
				{
					// Only the first attachment row is used. A null or empty pubattachID keeps the
					// image's markup URL.
					if((ds.Tables[1].Rows[0]["pubattachID"] != null)&&(ds.Tables[1].Rows[0]["pubattachID"].ToString() != ""))
					{
                        // The image URL is WebDirPathX from appSettings followed by FILEPATH. For
                        // example, a base of /files/ and a path of logo/a.gif give
                        // /files/logo/a.gif.
                        string WebDir = System.Configuration.ConfigurationSettings.AppSettings["WebDirPathX"];
                        ImageUrl.ImageUrl = WebDir + ds.Tables[1].Rows[0]["FILEPATH"].ToString();
					}
				}
                else
                    ImageUrl.Visible = false;
			}
 		}
		#endregion

		#region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent subscribes Page_Load to Load, so it must run before base.OnInit. It
        /// also wires btn_Modify to btn_add_Click, which then dispatches on OType.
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
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.dg_prodect.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dg_prodect_ItemDataBound);
            this.btnAuditOK.Click += new System.EventHandler(this.btnAuditOK_Click);
            this.btnAuditNO.Click += new System.EventHandler(this.btnAuditNO_Click);
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            this.btn_Modify.Click += new System.EventHandler(this.btn_add_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

		#region 全选事件
		/// <summary>
		/// Sets every grid row's IsSelected checkbox to match SelectAll. The rows exist only when
		/// the grid has been rebuilt for this postback.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( SelectAll.Checked )
			{
				foreach( DataGridItem Item in dg_prodect.Items )
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					IsSelected = ( HtmlInputCheckBox ) Item.FindControl( "IsSelected" );
					IsSelected.Checked = true;
				}
			}
			else
			{
				foreach( DataGridItem Item in dg_prodect.Items )
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					IsSelected = ( HtmlInputCheckBox ) Item.FindControl( "IsSelected" );
					IsSelected.Checked = false;
				}
			}
		}
		#endregion

		#region 删除企业产品
		/// <summary>
		/// Deletes each checked row, using its DataKeys value as the product id. result keeps only
		/// the return of the last delete called. With no checked rows it stays 0, which takes the
		/// failure branch. Any exception during the loop also shows the failure alert.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int result=0;
			try
			{
				companyDAO = new DAOWeb_CompanyInfo();
				foreach( DataGridItem Item in dg_prodect.Items )
				{
                    HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					// DataKeys is indexed by item position and holds the values of the grid's key
					// field.
					int id = Convert.ToInt32( dg_prodect.DataKeys[Item.ItemIndex] ); 
					IsSelected = ( HtmlInputCheckBox ) Item.FindControl( "IsSelected" );
					if( IsSelected.Checked )
						result = companyDAO.DeleteProductInfoByID(id.ToString());
				}

				// On success the page reloads in update mode for the same company, so the grid is
				// rebound from the database.
				if(result==1)
					AlertMessage("删除成功！","CompanyInfo.aspx?id="+this.ID.ToString()+"&type=update",false);
				else
					AlertMessage("删除失败！");
			}
			catch(Exception )
			{
				AlertMessage("删除失败！");
			}
		}
		#endregion

		#region 新增附件对象
		/// <summary>
        /// 新增附件
        /// </summary>
        /// <param name="result">分类标识</param>
        /// <returns></returns>
        public int InsertPubattach(int result)
        {
            DataCommon.DTOWeb_Pubattach dto = new DTOWeb_Pubattach();
            Common.Busi_UploadHelp up = new Common.Busi_UploadHelp();
            DAOWeb_Pubattach pubDAO = new DAOWeb_Pubattach();
            int RESULT = -1;

            dto.TABLENAME = "companyInfo";

            string fileName = LogoFile.PostedFile.FileName;
            // Keeps only the text after the last backslash, so C:\img\logo.gif becomes logo.gif. A
            // name with no backslash gives index -1, and Substring(0) keeps it whole.
            int k_num = fileName.LastIndexOf("\\");
            fileName = fileName.Substring(k_num + 1);

            dto.FILENAME = fileName;
            dto.CONTENTTYPE = LogoFile.PostedFile.ContentType;
            dto.UPLOADTIME = DateTime.Now;
            dto.CONTENTSIZE = LogoFile.PostedFile.ContentLength;

            System.IO.Stream MyStream = LogoFile.PostedFile.InputStream;
            int nFileLen = LogoFile.PostedFile.ContentLength;
            byte[] MyData = new byte[nFileLen];
            // Reads the upload into a buffer of ContentLength bytes, which becomes the stored
            // BINARY.
            MyStream.Read(MyData, 0, nFileLen);
            dto.BINARY = MyData;

            dto.TABLEID = result;
            // AddFile receives the completed DTO before any database write.
            up.AddFile(dto);

            // The delete has to come first. Reversing the order would remove the attachment just
            // inserted, because both calls match the same TABLEID and table name.
            pubDAO.DeletePubattachByTableID(result, "companyInfo");
            RESULT = pubDAO.InsertPubattach(dto);
            return RESULT;
        }
        #endregion

		#region 新增
		/// <summary>
		/// Serves both btn_add and btn_Modify. OType from the query string chooses insert or
		/// update, and any other type does nothing after the password check.
		/// </summary>
		private void btn_add_Click(object sender, System.EventArgs e)
		{
            // Compares trimmed values. When they differ, nothing is saved and only an alert is
            // written.
            if (txt_pwd.Text.Trim() != txtConfirmPwd.Text.Trim())
                Response.Write("<script language=javascript>alert('两次输入密码不相同！');</script>");
            else
            {
                companyDAO = new DAOWeb_CompanyInfo();
                DataCommon.DTOWeb_CompanyInfo dto = new DTOWeb_CompanyInfo();
                dto = GetModal();
                int result = -1;

                switch (OType)
                {
                    case "add":
                        // InsertCompany's return value also serves as the new company's ID for the
                        // attachment's TABLEID.
                        result = companyDAO.InsertCompany(dto);
                        // The logo is stored before result is checked.
                        if (LogoFile.PostedFile.FileName != "")
                            InsertPubattach(result);
                        if (result < 1)
                            Response.Write("<script language=javascript>alert('新增失败！');</script>");
                        else
                            Response.Write("<script language=javascript>alert('新增成功！');location.href='companyList.aspx';</script>");
                        break;
                    case "update":
                        // This update does not write the password. UpdateCompanyPwd is called only
                        // when this update succeeds and a password was entered.
                        result = companyDAO.UpdateCompanyNoPwd(dto);
                        // In update mode the attachment is keyed by the query-string ID, not by
                        // the update's return value.
                        if (LogoFile.PostedFile.FileName != "")
                            InsertPubattach(Convert.ToInt32(this.ID.ToString()));
                        if (result < 1)
                        {
                            Response.Write("<script language=javascript>alert('修改失败！');</script>");
                        }
                        else
                        {
                            if (txt_pwd.Text.Trim() != "")
                                companyDAO.UpdateCompanyPwd(txt_pwd.Text.Trim(), Convert.ToInt32(this.ID.ToString()));
                            Response.Write("<script language=javascript>alert('修改成功！');location.href='companyList.aspx';</script>");
                        }
                        break;
                    default:
                        break;
                }
            }
		}

        

		#endregion

		#region 添加产品
		/// <summary>
		/// Turns every row of the grid's current DataSource into a DTOWeb_ProductInfo and appends
		/// it to product. DataSource is not kept across postbacks, so it is set only when InitForm
		/// bound the grid in the same request. Otherwise it is null and nothing is added.
		/// </summary>
		private void AddProduct(ArrayList product)
		{
			DataSet ds = new DataSet();
			ds = (DataSet)dg_prodect.DataSource;
			if((ds != null)&&(ds.Tables[0].Rows.Count>0))
			{
				for(int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					DataCommon.DTOWeb_ProductInfo dto = new DTOWeb_ProductInfo();
					// A DBNull pic makes this cast throw, so every row needs picture bytes.
					byte[] b=(byte[])ds.Tables[0].Rows[i]["pic"];
					dto.BINARY = b;
					dto.companyID = Convert.ToInt32(ds.Tables[0].Rows[i]["companyID"]);
					dto.desc = ds.Tables[0].Rows[i]["desc"].ToString();
					dto.model = ds.Tables[0].Rows[i]["model"].ToString();
					dto.productName = ds.Tables[0].Rows[i]["productName"].ToString();
					dto.type = ds.Tables[0].Rows[i]["type"].ToString();
					product.Add(dto);
				}
			}
		}

		#endregion

		#region 获取实体信息
		/// <summary>
		/// Reads the form controls into a new DTOWeb_CompanyInfo. ID is set only in update mode, so
		/// inserts leave it at its default. Numeric and date fields are converted here, and text
		/// that cannot be converted throws.
		/// </summary>
		private DTOWeb_CompanyInfo GetModal()
		{
			DTOWeb_CompanyInfo dto = new DTOWeb_CompanyInfo();
            if (OType == "update")
				dto.ID=this.ID;
            dto.isMarket = rBtn_isMarket.SelectedValue;
			dto.isOK = rBtn_isOK.SelectedValue;
			dto.linkMan = txt_linkMan.Text.Trim();
			dto.linkTel = txt_linkTel.Text.Trim();
			dto.postcode = txt_postcode.Text.Trim();
			dto.principal = txt_principal.Text.Trim();
            dto.property = ddl_property.SelectedValue;
			dto.pwd = txt_pwd.Text.Trim();
			dto.regSheng = ddlsheng.SelectedValue;
			dto.regAddress = txt_regAddress.Text.Trim();
			dto.regMoney = txt_regMoney.Text.Trim();
			// Blank dates and counts keep the DTO defaults; only non-blank text is converted.
			if(txt_regTime.Text.Trim()!="")
				dto.regTime = Convert.ToDateTime(txt_regTime.Text.Trim());
			// sequence has no blank check, so an empty or non-numeric value throws
			// FormatException.
			dto.sequence = Convert.ToInt32(txt_sequence.Text.Trim()); 
			if(txt_tecNum.Text.Trim()!="")
				dto.tecNum = Convert.ToInt32(txt_tecNum.Text.Trim());
			dto.tel = txt_tel.Text.Trim();
			dto.companyUrl = txt_url.Text.Trim();
			dto.account = txt_account.Text.Trim();
			dto.address= txt_address.Text.Trim();
			dto.bossName= txt_bossName.Text.Trim();
			dto.CompanyName = txt_companyName.Text.Trim();
			dto.desc = txt_desc.Text.Trim();
			dto.email = txt_Email.Text.Trim();
			if(txt_employeeNum.Text.Trim()!="")
				dto.employeeNum = Convert.ToInt32(txt_employeeNum.Text.Trim());
			dto.EnglishName = txt_EnglishName.Text.Trim();
			dto.fax = txt_fax.Text.Trim();
            // The checkboxes map back to the same "1"/"0" text that InitForm reads.
            dto.iso = chk_iso.Checked ? "1" : "0";
            dto.gaoxin = chk_gaoxin.Checked ? "1" : "0";
			dto.other = txt_other.Text.Trim();
            // Unlike the other text fields, these four values are not trimmed.
            dto.Product = this.txtProduct.Text;
            dto.Project = this.txtProject.Text;
            dto.Brand = this.txtBrand.Text;
            dto.Client = this.txtClient.Text;
            dto.IsOEM = this.rbtIsOEM.SelectedValue;
            dto.FRCode = txtFRCode.Text.Trim();
			return dto;
		}

		#endregion

		#region 产品列表绑定
		/// <summary>
		/// Runs for each row during DataBind. Header and footer rows are skipped because only data
		/// rows carry a DataRowView.
		/// </summary>
		private void dg_prodect_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (((e.Item.ItemType == ListItemType.AlternatingItem)||(e.Item.ItemType == ListItemType.Item))) 
			{
				DataRow dr= ((DataRowView)e.Item.DataItem).Row;

				// A null id becomes 0, which produces a productID=0 link.
				int loan = 0;
				if (!dr.IsNull("id"))
					loan = Convert.ToInt32(dr["id"]);

				HtmlImage EditButton = new HtmlImage();
				EditButton = (HtmlImage) e.Item.FindControl("EditButton");
				EditButton.Attributes["style"]="cursor:hand";
				// For company 12 and product 7, the link is
				// productInfo.aspx?companyID=12&productID=7&type=update.
				EditButton.Attributes["onclick"]="javascript:window.location='productInfo.aspx?companyID="+this.ID.ToString()+"&productID="+loan.ToString()+"&type=update'";

                // Keeps rows checked when binding happens while SelectAll is already on.
                if (SelectAll.Checked)
                {
                    HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
                    IsSelected = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    IsSelected.Checked = true;
                }				
			}
		}
		#endregion

		#region 审核
		/// <summary>
		/// Sets only isAudit and ID on a fresh DTO, with 1 here and 2 in btnAuditNO_Click. On
		/// success it redirects without an alert.
		/// </summary>
		private void btnAuditOK_Click(object sender, System.EventArgs e)
		{
			DTOWeb_CompanyInfo dto = new DTOWeb_CompanyInfo();
			companyDAO = new DAOWeb_CompanyInfo();

			dto.isAudit = "1";
			dto.ID = this.ID;

			int result = companyDAO.UpdateCompanyInfoAudit(dto);
			if(result<1)
				Response.Write("<script language=javascript>alert('审核失败！');</script>");
			else
				Response.Write("<script language=javascript>location.href='companyList.aspx';</script>");
		}

		/// <summary>
		/// Same flow as btnAuditOK_Click but with isAudit 2. A result below 1 counts as failure.
		/// </summary>
		private void btnAuditNO_Click(object sender, System.EventArgs e)
		{
			DTOWeb_CompanyInfo dto = new DTOWeb_CompanyInfo();
			companyDAO = new DAOWeb_CompanyInfo();

			dto.isAudit = "2";
			dto.ID = this.ID;

			int result = companyDAO.UpdateCompanyInfoAudit(dto);
			if(result<1)
				Response.Write("<script language=javascript>alert('审核失败！');</script>");
			else
				Response.Write("<script language=javascript>location.href='companyList.aspx';</script>");
		}
		#endregion
	}
}

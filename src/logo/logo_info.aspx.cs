/*
 * Edits one ad or logo record in add or update mode, chosen by the type request value. In update
 * mode, load fetches the record by id and fills the form from the first table, taking the image
 * link from the second. Both buttons share one click handler. It builds a DTO with GetModel,
 * inserts or updates through the ad DAO, and stores any uploaded file as an attachment row keyed
 * to the record id. The outcome is an alert, with a redirect to the list carrying ad_type on
 * success.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;
using System.IO;
namespace Admin.logo
{
	/// <summary>
	/// logo_info 的摘要说明。
	/// </summary>
	public class logo_info : ParentPage
	{
		protected System.Web.UI.WebControls.Button BtnAdd;
		protected System.Web.UI.WebControls.Button BtnUpdate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ST_PARENTID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ST_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ST_IMAGEPATH;

		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		/// <summary>
		/// Backing value for OType; it stays empty when the request has no type.
		/// </summary>
		protected string _oType = string.Empty;
		protected System.Web.UI.WebControls.TextBox txt_Name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputFile LogoFile;
		protected System.Web.UI.WebControls.Image ImageUrl;
		protected System.Web.UI.WebControls.TextBox httpUrl;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl FONT1;
		protected System.Web.UI.WebControls.TextBox txt_Seq;
		protected System.Web.UI.WebControls.CheckBox cbx_Ispublic;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		/// <summary>
		/// Rebuilt by GetModel on each button click.
		/// </summary>
		protected DataCommon.DTOWeb_Ad oDto_ad=null;
        protected DataAccess.DAOWeb_TB_Ad oDao_ad = null;

	    public string SkinPath
		{
			get
			{
				return Skin;
			}
		}
		
		/// <summary>
		/// Fallback when the request has no id; -1 keeps the update load from running, since that
		/// needs Ad_ID &gt; 0.
		/// </summary>
		protected int _id = -1;
		
		protected DataSet oDs = null;

		protected string fileId = string.Empty;
		#region 属性

		/// <summary>
		/// 操作类型（add,update）
		/// </summary>
		public string OType
		{
			get
			{
				// Request[...] looks in the query string, form, cookies and server variables; a
				// non-empty value is cached in _oType.
				if(Request["type"] != null && Request["type"].ToString() != string.Empty)
					_oType = Request["type"].ToString();
				return _oType ;
			}
		}

		public int Ad_ID
		{
			get
			{
				// Reads the request on every access; int.Parse throws on a non-numeric id.
				if(Request["id"] != null && Request["id"].ToString()!=string.Empty)
					return int.Parse(Request["id"].ToString());
				else
					return _id;
			}
		}
		/// <summary>
		/// Returned by ad_Type when the request has no ad_type, so the redirect URL then carries
		/// type=-1.
		/// </summary>
		protected int _ad_type = -1;
		/// <summary>
		/// 公告类型
		/// </summary>
		public int ad_Type
		{
			get
			{
				if(Request["ad_type"]!=null && Request["ad_type"].ToString()!=string.Empty)
					return int.Parse(Request["ad_type"].ToString());
				else
					return _ad_type;
			}
		}
		#endregion

		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// Any other type value leaves both buttons visible and loads nothing.
				switch( OType )
				{
					case "add" :
						BtnUpdate.Visible = false ;
						ImageUrl.Visible = false;
						break ;
					case "update" :
						BtnAdd.Visible = false ;	
						//载入信息
						if(Ad_ID > 0)
						{
							oDao_ad = new DAOWeb_TB_Ad();
							oDs = oDao_ad.GetTB_AdById(Ad_ID);
							// Checks that table 0 has a row; InitForm also reads a second table
							// that holds the attachment id.
							if(oDs!=null && oDs.Tables!=null && oDs.Tables[0].Rows.Count>0)
								InitForm(oDs);
						}	
						break;
				}//选择操作类型【add;update】
			}	
		}
		#endregion
		#region Code 产生的代码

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
			this.BtnUpdate.Click += new System.EventHandler(this.BtnAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 取文件信息
		/// <summary>
		/// 取文件的路径
		/// </summary>
		/// <returns></returns>
		private void GetFileInfo()
		{
		}
		#endregion

		#region 页面赋值
		private void InitForm(DataSet oDs)
		{
			txt_Name.Text = oDs.Tables[0].Rows[0]["ad_Name"].ToString();
			httpUrl.Text = oDs.Tables[0].Rows[0]["ad_Path"].ToString();
			// The image link is set only when the second table has a row with a non-empty
			// pubattachID; the URL passes that id to the file-showing page.
			if (oDs.Tables[1].Rows.Count > 0)
			{
				if (oDs.Tables[1].Rows[0]["pubattachID"] != null && oDs.Tables[1].Rows[0]["pubattachID"].ToString() != "")
				{
					ImageUrl.ImageUrl = "../ShowFile/showFile.aspx?id=" + oDs.Tables[1].Rows[0]["pubattachID"].ToString();      //获得图片地址
				}
			}
			txt_Seq.Text = oDs.Tables[0].Rows[0]["ad_Seq"].ToString();
			// The flag is compared as text, so only "1" ticks the box.
			cbx_Ispublic.Checked = oDs.Tables[0].Rows[0]["ad_Ispublic"].ToString()=="1" ? true : false;
		}
		#endregion

		#region 封装对象
		private DataCommon.DTOWeb_Ad GetModel()
		{
			oDto_ad = new DataCommon.DTOWeb_Ad();
			oDto_ad.Name = txt_Name.Text.Trim();
			// The id is copied only in update mode; for add it keeps the DTO's own value.
			if(OType=="update")
				oDto_ad.Id = Ad_ID;//add_id赋值
			oDto_ad.Path = httpUrl.Text.Trim();
			// Int32.Parse throws on blank or non-numeric sequence text.
			oDto_ad.Seq = Int32.Parse(this.txt_Seq.Text.Trim());
			oDto_ad.Ispublic = this.cbx_Ispublic.Checked ? 1 : 0;
			return oDto_ad;
		}
		#endregion

		/// <summary>
		/// Stores the posted logo file as an attachment row for table TB_Ad, with TABLEID set to
		/// the given record id. The whole stream is read into a byte array sized to ContentLength,
		/// the file name is kept as posted without Path.GetFileName, and the DAO's insert result is
		/// returned.
		/// </summary>
		public int InsertPubattach(int result)
	    {

			DataCommon.DTOWeb_Pubattach oPubattach = new DataCommon.DTOWeb_Pubattach();
			oPubattach.TABLENAME="TB_Ad";
			oPubattach.FILENAME = LogoFile.PostedFile.FileName;
			oPubattach.CONTENTTYPE = LogoFile.PostedFile.ContentType;
			oPubattach.UPLOADTIME = DateTime.Now;
			oPubattach.CONTENTSIZE = LogoFile.PostedFile.ContentLength;
			Stream mStream = LogoFile.PostedFile.InputStream;
			int nFileLen = LogoFile.PostedFile.ContentLength;
			byte[] myData = new Byte[nFileLen];
			mStream.Read(myData, 0, nFileLen);
			oPubattach.BINARY = myData;
			oPubattach.TABLEID = result;
			DAOWeb_Pubattach oDaoPubattach = new DAOWeb_Pubattach();
			return oDaoPubattach.InsertPubattachHasBinary(oPubattach);
		} 

		#region 处理事件
		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			
			oDao_ad = new DAOWeb_TB_Ad();
			oDto_ad = GetModel();
			// Stays -1 only if the type matches neither case, and then no alert is written.
			int sResult = -1;
			switch( OType )
			{
				case "add" :
					// The insert result serves both as the success test and as the attachment's
					// TABLEID.
					sResult = oDao_ad.InsertTB_Ad(oDto_ad);
                    //-----------处理附件--------------------
                    if (LogoFile.PostedFile.FileName != "")      //选择文件
                        InsertPubattach(sResult);
					if( sResult > 0 )
						Response.Write("<script language=javascript>alert('新增成功！');location.href='logo_list.aspx?type="+ad_Type+"';</script>");
					else
						Response.Write("<script language=javascript>alert('新增失败！');</script>");
					break ;
				case "update" :
					// An empty FileName means no new file was chosen, so the update is told not to
					// touch the image.
					if (LogoFile.PostedFile.FileName == string.Empty)   //没有选择新文件（不用修改图片）
						sResult = oDao_ad.UpdateTB_Ad(oDto_ad, false, string.Empty);
					else                                                //选择的新文件（需要修改图片）
					{
						//获得图片路径
						sResult = oDao_ad.UpdateTB_Ad(oDto_ad, true, Ad_ID.ToString());
                        //-----------处理附件--------------------
                        if (LogoFile.PostedFile.FileName != "")      //选择文件
                            InsertPubattach(Ad_ID);
					}

					
					
					// Any result above 0 counts as success and returns to the list for the same
					// ad_type.
					if( sResult > 0 )
						Response.Write("<script language=javascript>alert('修改成功！');location.href='logo_list.aspx?type="+ad_Type+"';</script>");
					else
						Response.Write("<script language=javascript>alert('修改失败！');</script>");
					break ;
			}//选择操作类型【add;update】
		}
		#endregion
	}
}

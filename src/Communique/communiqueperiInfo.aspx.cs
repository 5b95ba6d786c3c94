/*
 * Adds or edits one issue record: year, period, sequence, count and an optional uploaded file. The
 * opp query value, "add" or "edit", picks the mode both when the form first loads and when
 * success_Click saves it. On first load ddlbind fills the two lists, and in edit mode editBind
 * copies the stored record into the controls. On submit the record object is filled again from the
 * form, the file goes through Common.UpFile, and DAOWeb_TB_InfoCommunuique.Add or Update returns 1
 * on success.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.Communique
{
	/// <summary>
	/// communiqueperiInfo 的摘要说明。
	/// </summary>
	public class communiqueperiInfo : ParentPage
	{
        DataAccess.DAOWeb_TB_InfoCommunuique daocommunuique = new DataAccess.DAOWeb_TB_InfoCommunuique();
		/// <summary>
		/// Each request creates a new page, so the record loaded by editBind is gone on postback
		/// and success_Click fills this object from the controls alone.
		/// </summary>
		DataCommon.DTOWeb_TB_InfoCommunuique dtocommunuique = new DataCommon.DTOWeb_TB_InfoCommunuique();
		Common.Busi_UploadHelp busi_upload=new Common.Busi_UploadHelp();
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.DropDownList ddlyear;
		protected System.Web.UI.WebControls.DropDownList ddlperiod;
		protected System.Web.UI.WebControls.TextBox txtsequence;

		
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtcount;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.Label labqikan;
		protected System.Web.UI.WebControls.HyperLink labfilename;
        protected Quanoto.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden aaa;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		
		protected System.Web.UI.HtmlControls.HtmlInputFile fileload;

		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            AjaxPro.Utility.RegisterTypeForAjax(typeof(WebUI.Common.AjaxMethod));
            if (!IsPostBack)
			{
				ddlbind();
				// A missing opp throws on ToString; any value other than add or edit leaves only
				// the filled lists.
				if(Request.QueryString["opp"].ToString()=="add")
				{
					labqikan.Text = "添加期刊";
					labfilename.Attributes.Add("onload","fnSelectTiKind(2);");
					Response.Write("<script language=javascript  for=window event=onload>fnSelectTiKind(1);</script>");
				}
				else if(Request.QueryString["opp"].ToString()=="edit")
				{
					labqikan.Text = "修改期刊";
					editBind();
				}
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
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void ddlbind()
		{
			ddlyear.Items.Add(new ListItem("请选择","0"));
			// Years 2050 down to 1980 give 71 entries after the "0" placeholder, which
			// success_Click reads as no choice.
			for(int i=2050;i>=1980;i--)
			{
				ListItem li = new ListItem();
				li.Text = i.ToString();
				li.Value = i.ToString();
				ddlyear.Items.Add(li);
			}
			ddlperiod.Items.Add(new ListItem("请选择","0"));
			for(int i=1;i<=24;i++)
			{
				ListItem li = new ListItem();
				// Text and value are the same StrToUpper form of 1 to 24, so a stored IC_PERIOD
				// must be in that form; setting SelectedValue in editBind throws when no item
				// matches.
				li.Text = Common.PublicMethod.StrToUpper(i.ToString()).ToString();
				li.Value = Common.PublicMethod.StrToUpper(i.ToString()).ToString();
				ddlperiod.Items.Add(li);
			}
		}

		public void editBind()
		{
			string ic_id = Request.QueryString["ic_id"].ToString();
			dtocommunuique = daocommunuique.GetModel(int.Parse(ic_id));
			ddlperiod.SelectedValue = dtocommunuique.IC_PERIOD.ToString();
			ddlyear.SelectedValue = dtocommunuique.IC_YEAR.ToString();
			txtsequence.Text = dtocommunuique.IC_SEQUENCE.ToString();
			txtcount.Text = dtocommunuique.IC_COUNT.ToString();
			aaa.Value = ic_id;


			// An empty stored filename runs fnSelectTiKind(1); otherwise the link shows the name
			// and fnSelectTiKind(2) runs.
			if(dtocommunuique.IC_FILENAME.ToString()=="" || dtocommunuique.IC_FILENAME.ToString() == null)
			{
				Response.Write("<script language=javascript  for=window event=onload>fnSelectTiKind(1);</script>");
			}
			else
			{
				labfilename.Text=dtocommunuique.IC_FILENAME.ToString();
				// Trailing slashes are trimmed from WebDirPathX so that IC_NAME is appended
				// without a doubled slash when it starts with one.
				labfilename.NavigateUrl=System.Configuration.ConfigurationSettings.AppSettings["WebDirPathX"].TrimEnd('/')+dtocommunuique.IC_NAME;
				Response.Write("<script language=javascript  for=window event=onload>fnSelectTiKind(2);</script>");				
			}
		}

		private void success_Click(object sender, System.EventArgs e)
		{
			
			if(Request.QueryString["opp"].ToString()=="add")
			{
				int i=0;
				// Both lists must be moved off the "0" placeholder before anything is saved.
				if(ddlyear.SelectedValue.ToString()!="0" && ddlperiod.SelectedValue.ToString()!="0")
				{
					dtocommunuique.IC_YEAR = ddlyear.SelectedValue.ToString();
					dtocommunuique.IC_PERIOD = ddlperiod.SelectedValue.ToString();
					// Only a zero count of records with this period and year lets the insert go
					// ahead, so an issue can be added once.
					int count = daocommunuique.Exists(dtocommunuique.IC_PERIOD,dtocommunuique.IC_YEAR);
					if(count ==0)
					{
						// int.Parse throws on an empty or non-numeric sequence or count.
						dtocommunuique.IC_SEQUENCE =int.Parse(txtsequence.Text.ToString());
						dtocommunuique.IC_COUNT =int.Parse(txtcount.Text);
						// A zero ContentLength means no file was chosen; the record is then saved
						// with empty name and path.
						if(fileload.PostedFile.ContentLength!=0)
						{
							string filename=fileload.PostedFile.FileName;
							filename=Common.UpFile.GetFileName(filename);
							dtocommunuique.IC_FILENAME=filename;
							// IC_FILENAME keeps the bare name for display, while IC_NAME holds the
							// path GetFilePath returns for the Communique folder; editBind later
							// builds the link from IC_NAME.
							dtocommunuique.IC_NAME=Common.UpFile.GetFilePath(filename,fileload,"Communique");
						
							i = daocommunuique.Add(dtocommunuique);
						}
						else
						{
							
							dtocommunuique.IC_FILENAME="";
							dtocommunuique.IC_NAME="";
							i = daocommunuique.Add(dtocommunuique);
						}
		
						// Add returning 1 counts as success and sends the user back to
						// communiqueperiList.aspx through GoToNextPage.
						if(i == 1)
							Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','communiqueperiList.aspx');</script>");
						else
							Response.Write("<script language=javascript>alert('添加失败！');</script>");
					}
					else
						Response.Write("<script language=javascript>alert('已存在相同的期刊！');</script>");
				}
				else
				{
					Response.Write("<script language=javascript>alert('请选择期刊号！');</script>");
				}
	

			}
			//////////////修改
			else if(Request.QueryString["opp"].ToString()=="edit")
			{
				int i=0;
				// The key to update comes from the query string, not from the hidden field.
				dtocommunuique.IC_ID = int.Parse(Request.QueryString["ic_id"].ToString());
				if(ddlyear.SelectedValue.ToString()!="0" && ddlperiod.SelectedValue.ToString()!="0")
				{
					dtocommunuique.IC_YEAR = ddlyear.SelectedValue.ToString();
					dtocommunuique.IC_PERIOD = ddlperiod.SelectedValue.ToString();
					dtocommunuique.IC_SEQUENCE =int.Parse(txtsequence.Text.ToString());
					dtocommunuique.IC_COUNT =int.Parse(txtcount.Text);
					 if(fileload.PostedFile.ContentLength!=0)
					 {
						string filename=fileload.PostedFile.FileName;
						filename=Common.UpFile.GetFileName(filename);
						dtocommunuique.IC_FILENAME=filename;
						dtocommunuique.IC_NAME=Common.UpFile.GetFilePath(filename,fileload,"Communique");
						
						i = daocommunuique.Update(dtocommunuique);
					 }
					 else
					 {

						dtocommunuique.IC_FILENAME="";
						dtocommunuique.IC_NAME="";
						i = daocommunuique.Update(dtocommunuique);
					 }
					if(i == 1)
					    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','communiqueperiList.aspx');</script>");
				    else
					    Response.Write("<script language=javascript>alert('修改失败！');</script>");
					
				}
				else
				{
					Response.Write("<script language=javascript>alert('请选择期刊号！');</script>");
				}
				
			}
		}	
	}
}

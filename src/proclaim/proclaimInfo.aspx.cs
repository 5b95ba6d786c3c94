/*
 * Creates a new title record from the form through DAOWeb_TB_Title.Add. The first request binds
 * the template and owner lists, fills the department from Session["DeptName"] and sets the publish
 * date to today's short date. success_Click requires a chosen parent and falls back to template 2
 * when the placeholder is selected. It derives the kind and owner from Session["orgDn"] rather
 * than from the form, and on a return value of 1 writes a script that moves to proclaimlist.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DataCommon;
using WebUI.Common;

namespace Admin.proclaim
{
	/// <summary>
	/// proclaimInfo 的摘要说明。
	/// </summary>
	public class proclaimInfo :ParentPage
	{
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.TextBox txtnmae;
        protected System.Web.UI.WebControls.DropDownList ddlModelList;
		protected System.Web.UI.WebControls.TextBox txtUrl;
		protected System.Web.UI.WebControls.TextBox txtCode;
		protected System.Web.UI.WebControls.TextBox txtDept;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.WebControls.TextBox txtBorwsenum;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpPublishtime;
		protected System.Web.UI.WebControls.RadioButtonList rblNeedautit;
		protected System.Web.UI.WebControls.RadioButtonList rblDeleteflag;
		protected System.Web.UI.WebControls.RadioButtonList rblextendvalue1;
		protected System.Web.UI.WebControls.TextBox txtExtendmemo1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton selectTitle;
        protected System.Web.UI.WebControls.DropDownList ddlownerdtid;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.RadioButtonList rblKey;
        protected System.Web.UI.WebControls.TextBox txtkey;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        protected string SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }
		private void Page_Load(object sender, System.EventArgs e)
		{
            selectTitle.SelectFunction = "test";
            AjaxPro.Utility.RegisterTypeForAjax(typeof (WebUI.Common.AjaxMethod));
			if(!this.IsPostBack)
			{
				this.success.Attributes.Add("onclick" ,"add();");
                ddlModel();
                ddlOwe();
				// Session["DeptName"] must be set; ToString on a missing entry throws
				// NullReferenceException.
				this.txtDept.Text=Session["DeptName"].ToString();
				// Written in the current culture's short date format, which the DateTime.Parse in
				// success_Click reads back under the same culture.
				this.dpPublishtime.Text=System.DateTime.Now.ToShortDateString();
                
			}
            
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
        /// <summary>
        /// 查询类型,返回类型信息
        /// </summary>
        public void ddlModel()
        {
            System.Data.DataSet ds = daowebtbtitle.ddlModel();
            this.ddlModelList.DataSource = ds.Tables[0];
            this.ddlModelList.DataValueField = "tm_id";
            this.ddlModelList.DataTextField = "tm_name";
            this.ddlModelList.DataBind();
            // Inserted after DataBind so binding doesn't clear it; its empty value is what
            // success_Click maps to template 2.
            this.ddlModelList.Items.Insert(0, new ListItem("请选择模板", ""));
            
        }
        /// <summary>
        /// 查询类型,返回职责栏目类型信息
        /// </summary>
        public void ddlOwe()
        {
            System.Data.DataSet ds = daowebtbtitle.ddlOwe();
            this.ddlownerdtid.DataSource = ds.Tables[0];
            this.ddlownerdtid.DataValueField = "dt_id";
            this.ddlownerdtid.DataTextField = "dt_name";
            this.ddlownerdtid.DataBind();
            this.ddlownerdtid.Items.Insert(0, new ListItem("请选择栏目", ""));
        }
        /// <summary>
        /// 添加方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void success_Click(object sender, System.EventArgs e)
		{
		
			
			if(this.IsValid)
			{
                DataCommon.DTOWeb_TB_TITLE daoTitle = new DataCommon.DTOWeb_TB_TITLE();
				daoTitle.TI_NAME=this.txtnmae.Text;
                daoTitle.TI_KEY = this.txtkey.Text;
                // The placeholder's empty value maps to TM_ID 2; any other selection is a bound
                // tm_id and must parse as an integer.
                daoTitle.TM_ID = this.ddlModelList.SelectedValue == "" ? 2 : Convert.ToInt32(this.ddlModelList.SelectedValue);
                // A null or whitespace-only parent text blocks the save with an alert and nothing
                // is added.
                if (this.selectTitle.SelectedText == null || this.selectTitle.SelectedText.Trim() == "")
                {
                    Response.Write(
                        "<script language=javascript>alert('请选择上级栏目')</script>");
                }
                else
                {
                    // Convert.ToInt32 throws FormatException when the parent value isn't an
                    // integer string.
                    daoTitle.TI_UPPERID = Convert.ToInt32(this.selectTitle.SelectedValue);

                    daoTitle.TI_KEYWORDRELATION = this.rblKey.SelectedValue;
                    daoTitle.TI_URL = this.txtUrl.Text;
                    daoTitle.TI_CODE = this.txtCode.Text;
                    daoTitle.TI_PUBLISHTIME = this.dpPublishtime.Text;
                    // The creation time is taken from the publish date text, not the current
                    // clock; DateTime.Parse throws FormatException if that text isn't a date in
                    // the current culture.
                    daoTitle.TI_CREATETIME = DateTime.Parse(this.dpPublishtime.Text);
                    daoTitle.TI_PUBLISHDEPT = this.txtDept.Text;
                    daoTitle.TI_SEQUENCE = int.Parse(this.txtSequence.Text);
                    daoTitle.TI_BROWSENUM = int.Parse(this.txtBorwsenum.Text);
                    daoTitle.TI_NEEDAUDIT = this.rblNeedautit.SelectedValue;
                    daoTitle.TI_DELETEFLAG = this.rblDeleteflag.SelectedValue;
                    // A parent whose text is "其他类" takes the free text in TextBox1; any other
                    // parent takes the radio list's value.
                    if (this.selectTitle.SelectedText == "其他类")
                        daoTitle.TI_EXTENDVALUE1 = this.TextBox1.Text;
                    else
                        daoTitle.TI_EXTENDVALUE1 = this.rblextendvalue1.SelectedValue;
                    daoTitle.TI_EXTENDMEMO1 = this.txtExtendmemo1.Text;
                    daoTitle.TI_CONTENT = this.txtContent.Text;
                    // Session["orgDn"] must be set. "1" or "40" gives kind "1" with no owner. Any
                    // other value gives kind "2" with an owner id parsed from orgDn, e.g. "17"
                    // stores TI_OWNERDTID 17, and a non-numeric value makes int.Parse throw.
                    if (Session["orgDn"].ToString() == "1" || Session["orgDn"].ToString() == "40")
                        daoTitle.TI_KIND = "1";
                    else
                    {
                        daoTitle.TI_KIND = "2";
                        daoTitle.TI_OWNERDTID = int.Parse(Session["orgDn"].ToString());
                    }

                    // A return value of exactly 1 writes a script that calls GoToNextPage on
                    // window load to move to proclaimlist.aspx; any other value shows the failure
                    // alert.
                    int i = daowebtbtitle.Add(daoTitle);
                    if (i == 1)
                        Response.Write(
                            "<script language=javascript  for=window event=onload>GoToNextPage('','proclaimlist.aspx');</script>");
                    else
                        Response.Write("<script language=javascript>alert('添加失败！');</script>");
                }

				
                
			}
		}
        DataAccess.DAOWeb_TB_Title daowebtbtitle = new DataAccess.DAOWeb_TB_Title();
        DataAccess.DAOWeb_TB_TitleKeyWord daowebkey = new DataAccess.DAOWeb_TB_TitleKeyWord();
	}
	
}

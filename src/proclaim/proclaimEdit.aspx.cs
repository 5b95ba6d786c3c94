/*
 * Loads one existing title record, chosen by the integer in the "str" query string, into the form
 * and writes the edited values back through DAOWeb_TB_Title.Update. On the first request Page_Load
 * binds the template and owner lists before EditTitleBind runs, because EditTitleBind sets
 * SelectedValue on both lists and that value has to match an item already bound. success_Click
 * builds a fresh DTOWeb_TB_TITLE from the controls. It stops with a script alert on a self-parent,
 * a missing template, a missing parent or a kind "2" save without an owner, and otherwise calls
 * Update. A return of 1 moves to proclaimlist.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataCommon;
using WebUI.Common;
namespace Admin.proclaim
{
	/// <summary>
	/// proclaimEdit 的摘要说明。
	/// </summary>
	public class proclaimEdit :ParentPage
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
        protected System.Web.UI.WebControls.RadioButtonList rblKey;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton selectTitle;
        protected System.Web.UI.WebControls.DropDownList ddlownerdtid;
        /// <summary>
        /// Radio1 and Radio2 are plain HTML radio inputs: EditTitleBind checks one of them from
        /// TI_KIND, but success_Click reads the kind from the posted form field rblKind, not from
        /// these fields.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;

        protected string SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Runs on every request, postbacks included, so the select button and the AjaxMethod
            // registration are in place before either branch below.
            selectTitle.SelectFunction = "test";
            AjaxPro.Utility.RegisterTypeForAjax(typeof(WebUI.Common.AjaxMethod));
			if (!this.IsPostBack)
			{
                // Both lists must be bound before EditTitleBind selects the record's template and
                // owner in them; setting SelectedValue to a value no bound item carries throws
                // ArgumentOutOfRangeException.
                ddlModel();
                ddlOwe();
				success.Attributes.Add("onclick" ,"add();");
                EditTitleBind();
                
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
            // Binds tm_id as value and tm_name as text, then inserts the placeholder at index 0
            // after DataBind so binding doesn't clear it; its empty value is what success_Click
            // treats as no template chosen.
            System.Data.DataSet ds = daowebtbtitle.ddlModel();
            this.ddlModelList.DataSource = ds.Tables[0];
            this.ddlModelList.DataValueField = "tm_id";
            this.ddlModelList.DataTextField = "tm_name";
            this.ddlModelList.DataBind();
            this.ddlModelList.Items.Insert(0, new ListItem("请选择模板", ""));
            
        }
        /// <summary>
        /// 查询类型,返回职责栏目类型信息
        /// </summary>
        public void ddlOwe()
        {
            // Same pattern with dt_id and dt_name; the empty-valued placeholder is what the kind
            // "2" check in success_Click rejects.
            System.Data.DataSet ds = daowebtbtitle.ddlOwe();
            this.ddlownerdtid.DataSource = ds.Tables[0];
            this.ddlownerdtid.DataValueField = "dt_id";
            this.ddlownerdtid.DataTextField = "dt_name";
            this.ddlownerdtid.DataBind();
            this.ddlownerdtid.Items.Insert(0, new ListItem("请选择栏目", ""));
        }
		public void EditTitleBind()
		{
			// The "str" key must be present and hold an integer: ToString throws on a missing key
			// and int.Parse throws FormatException otherwise. The list page builds this link as
			// proclaimEdit.aspx?str=<ti_id>.
			string ti_id=Request.QueryString["str"].ToString();
			DataCommon.DTOWeb_TB_TITLE daoTitle=daowebtbtitle.GetModel(int.Parse(ti_id));
			this.txtnmae.Text=daoTitle.TI_NAME;

            this.txtkey.Text = daoTitle.TI_KEY;
            this.rblKey.SelectedValue = daoTitle.TI_KEYWORDRELATION;
            // A TM_ID of -1 leaves the template list on its placeholder; any other value must
            // match a bound tm_id.
            if (daoTitle.TM_ID.ToString() != "-1")
                this.ddlModelList.SelectedValue = daoTitle.TM_ID.ToString();

            this.txtCode.Text = daoTitle.TI_CODE;
			this.txtUrl.Text=daoTitle.TI_URL;
			this.dpPublishtime.Text=daoTitle.TI_PUBLISHTIME;
			this.txtDept.Text=daoTitle.TI_PUBLISHDEPT;
			this.txtSequence.Text=daoTitle.TI_SEQUENCE.ToString();
			this.txtBorwsenum.Text=daoTitle.TI_BROWSENUM.ToString();
			this.rblNeedautit.SelectedValue=daoTitle.TI_NEEDAUDIT.ToString();
            this.rblDeleteflag.SelectedValue = daoTitle.TI_DELETEFLAG;
            // TI_KIND "1" checks Radio1 and leaves the owner list alone; every other value, null
            // included, checks Radio2 and selects TI_OWNERDTID, e.g. kind "2" with owner 8 selects
            // the item whose dt_id is "8".
            string kind = daoTitle.TI_KIND;
            if (kind == "1")
            {
                Radio1.Checked = true;
            }
            else
            {
                Radio2.Checked = true;
                this.ddlownerdtid.SelectedValue = daoTitle.TI_OWNERDTID.ToString();
            }

            this.txtextendvalue1.Text=daoTitle.TI_EXTENDVALUE1;
			this.txtExtendmemo1.Text=daoTitle.TI_EXTENDMEMO1;
			this.txtContent.Text=daoTitle.TI_CONTENT;
            InitialParent(daoTitle.TI_UPPERID.ToString());// 显示上级栏目名称
			// TextBox1 receives the same TI_EXTENDVALUE1 as txtextendvalue1; on save TextBox1 only
			// wins when the chosen parent's text is "其他类".
			this.TextBox1.Text=daoTitle.TI_EXTENDVALUE1;
		}
        /// <summary>
        /// 显示上级栏目名称
        /// </summary>
        /// <param name="upperId"></param>
        private void InitialParent(string upperId)
        {
            System.Data.DataSet oSet = daowebtbtitle.GetID(upperId);
            // GetID must return at least one row, since Rows[0] throws IndexOutOfRangeException on
            // an empty table; a null ti_id or ti_name leaves that part of the select button
            // unchanged.
            System.Data.DataRow row = oSet.Tables[0].Rows[0];

            if (!row.IsNull("ti_id"))
                this.selectTitle.SelectedValue = row["ti_id"].ToString();
            if (!row.IsNull("ti_name"))
                this.selectTitle.SelectedText = row["ti_name"].ToString();
        }
		private void success_Click(object sender, System.EventArgs e)
		{
			if(this.IsValid)
			{

					// The record id comes from the query string again, so the URL that loaded the
					// record also decides which record is updated.
					string ti_id=Request.QueryString["str"].ToString();
					DataCommon.DTOWeb_TB_TITLE daoTitle=new DataCommon.DTOWeb_TB_TITLE();
					daoTitle.TI_ID=int.Parse(ti_id);
					daoTitle.TI_NAME=this.txtnmae.Text;
                    daoTitle.TI_KEY = this.txtkey.Text;
                   
                    // Compares the chosen parent id with the record's own id as strings, e.g.
                    // editing record 12 with parent "12" shows the alert and saves nothing.
                    if (this.selectTitle.SelectedValue == daoTitle.TI_ID.ToString())
                        Response.Write(
                            "<script language=javascript>alert('不能添加自己为上级!')</script>");
                    else
                    {
                        // On the path that reaches Update, this value is overwritten by the
                        // Convert.ToInt32 assignment in the parent check below.
                        if (this.selectTitle.SelectedValue != "" && this.selectTitle.SelectedValue != null)
                            daoTitle.TI_UPPERID = int.Parse(this.selectTitle.SelectedValue);
                        if (this.ddlModelList.SelectedValue != "" && this.ddlModelList.SelectedValue != null)
                            daoTitle.TM_ID = int.Parse(this.ddlModelList.SelectedValue);
                        else
                        {
                            Response.Write(
                                "<script language=javascript>alert('请选择模板')</script>");
                            // Returning skips Update; the page renders again with the alert script
                            // written ahead of it.
                            return;
                        }
                        daoTitle.TI_KEYWORDRELATION = this.rblKey.SelectedValue;
                        daoTitle.TI_URL = this.txtUrl.Text;
                        daoTitle.TI_CODE = this.txtCode.Text;
                        daoTitle.TI_PUBLISHTIME = this.dpPublishtime.Text;
                        daoTitle.TI_PUBLISHDEPT = this.txtDept.Text;
                        // int.Parse throws FormatException on text that isn't an integer, so these
                        // two boxes must hold whole numbers.
                        daoTitle.TI_SEQUENCE = int.Parse(this.txtSequence.Text);
                        daoTitle.TI_BROWSENUM = int.Parse(this.txtBorwsenum.Text);
                        daoTitle.TI_NEEDAUDIT = this.rblNeedautit.SelectedValue;
                        daoTitle.TI_DELETEFLAG = this.rblDeleteflag.SelectedValue;
                        // If the post carries no rblKind field, ToString on the null result throws
                        // NullReferenceException.
                        daoTitle.TI_KIND = Request.Form["rblKind"].ToString();
                        daoTitle.TI_EXTENDVALUE1 = this.txtextendvalue1.Text.ToString();
                        daoTitle.TI_CONTENT = this.txtContent.Text;

                        // An empty parent text blocks the save with an alert; nothing after this
                        // branch runs.
                        if (this.selectTitle.SelectedText.Trim() == "")
                        {
                            Response.Write(
                                "<script language=javascript>alert('请选择上级栏目')</script>");
                        }
                        else
                        {
                            daoTitle.TI_UPPERID = Convert.ToInt32(this.selectTitle.SelectedValue);


                            if (this.selectTitle.SelectedText == "其他类")
                                daoTitle.TI_EXTENDVALUE1 = this.TextBox1.Text;
                            daoTitle.TI_EXTENDMEMO1 = this.txtExtendmemo1.Text;
                            // For kind "2" an owner must be picked; the else pairs with the inner
                            // if, so other kinds go straight to Update with TI_OWNERDTID left at
                            // the DTO's default.
                            if (Request.Form["rblKind"].ToString() == "2")
                                if (this.ddlownerdtid.SelectedValue != "" && this.ddlownerdtid.SelectedValue != null)
                                    daoTitle.TI_OWNERDTID = int.Parse(this.ddlownerdtid.SelectedValue);
                                else
                                {
                                    Response.Write(
                                        "<script language=javascript>alert('请选择栏目')</script>");
                                    return;
                                }


                            // A return value of exactly 1 writes a script that calls GoToNextPage
                            // on window load to reach proclaimlist.aspx; any other value shows the
                            // failure alert.
                            int i = daowebtbtitle.Update(daoTitle);
                            if (i == 1)
                                Response.Write(
                                    "<script language=javascript  for=window event=onload>GoToNextPage('','proclaimlist.aspx');</script>");
                            else
                                Response.Write(
                                    "<script language=javascript>alert('修改失败！');</script>");
                        }
                    }
			}
		}
		/// <summary>
		/// One DAO instance per page instance, shared by the list binding, the record load and the
		/// update.
		/// </summary>
		DataAccess.DAOWeb_TB_Title daowebtbtitle=new DataAccess.DAOWeb_TB_Title();

		public string strTI_EXTENDVALUE1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtkey;
        protected TextBox txtContent;
        protected TextBox txtextendvalue1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox1;
	}
}

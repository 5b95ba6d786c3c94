/*
 * Adds or edits an appraisal department, made up of a name and a sequence number, depending on the
 * opp query value. On first load, opp=edit fills the form from the record named by ad_id. On
 * submit, butAdd_Click calls add for opp=add and update for opp=edit; any other or missing opp
 * does nothing. Both paths report through script written into the response, with deptlist.aspx
 * passed to GoToNextPage on success.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using DataAccess;
using DataCommon;
namespace Admin.appraise
{
	/// <summary>
	/// DeptInfo 的摘要说明。
	/// </summary>
	public class DeptInfo : ParentPage
	{
		protected System.Web.UI.WebControls.Label labcongfa;
		protected System.Web.UI.WebControls.TextBox txtname;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		protected System.Web.UI.WebControls.TextBox txtsequence;
		protected System.Web.UI.WebControls.Button butAdd;
		/// <summary>
		/// dtoapp is shared by bind, add and update within one request; add never sets AD_ID on it.
		/// </summary>
		DAOWeb_TB_APPRAISEDEPT daoapp = new DAOWeb_TB_APPRAISEDEPT();
        DTOWeb_TB_APPRAISEDEPT dtoapp = new DTOWeb_TB_APPRAISEDEPT();
		protected string SkinPath
		{
			get { return this.Skin;} 
			set { this.Skin=value;}
		}
		protected System.Web.UI.HtmlControls.HtmlTableCell TD1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The form is filled only on first load, so a postback submits what the user typed.
			if (!IsPostBack)
			{
				string pp=(Request.QueryString["opp"]==null?"":Request.QueryString["opp"].ToString());
				if(pp!="")
				{
					if(pp=="edit")
						bind();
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
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        public void bind()
        {
            // ad_id must be present and must be an integer; otherwise ToString or int.Parse
            // throws.
            string id=Request.QueryString["ad_id"].ToString();
            dtoapp=daoapp.GetModel(int.Parse(id));
            txtname.Text=dtoapp.AD_NAME;         	
            txtsequence.Text=dtoapp.AD_SEQUENCE.ToString();
        }

        public void add()
        {
            dtoapp.AD_NAME=txtname.Text;

            // int.Parse throws on text such as "1.5" or on an empty box, which ends the request
            // before the DAO is called.
            dtoapp.AD_SEQUENCE=int.Parse(txtsequence.Text);
            int result=daoapp.Add(dtoapp);
                if(result==1)
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','deptlist.aspx');</script>");
                else
                    Response.Write("<script language=javascript>alert('添加失败！');</script>");       
        }
        public void update()
        {
            // The record to update is taken from ad_id in the query string, not from anything
            // saved at load time.
            dtoapp.AD_ID=int.Parse(Request.QueryString["ad_id"].ToString());
            dtoapp.AD_NAME=txtname.Text;

            dtoapp.AD_SEQUENCE=int.Parse(txtsequence.Text);
            int result=daoapp.Update(dtoapp);
                if(result==1)
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','deptlist.aspx');</script>");
                else
                    Response.Write("<script language=javascript>alert('修改失败！');</script>");       
        }
		private void butAdd_Click(object sender, System.EventArgs e)
		{
            // Both ifs are tested, but opp holds only one value, so at most one of add or update
            // runs.
            string pp=(Request.QueryString["opp"]==null?"":Request.QueryString["opp"].ToString());
            if(pp!="")
            {
                if(pp=="add")
                    add();
                if(pp=="edit")
                    update();
            }
		}

    }
}

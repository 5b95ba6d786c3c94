/*
 * Lets the user pick a department and an optional date range, then echoes the choice back. The
 * first load fills DDLDept with department names and ids plus a leading placeholder whose value is
 * empty. butClear_Click resets the list to that placeholder and empties both pickers, and
 * butSearch_Click writes the department id and the two bounds joined by "@".
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.GovMsg
{
	/// <summary>
	///GovMsg_InfoSearch 的摘要说明。
	/// </summary>
	public class InfoSearch : ParentPage
	{
		DataAccess.DAOWeb_DeptInfo dept = new DataAccess.DAOWeb_DeptInfo();
		protected System.Web.UI.WebControls.Button butSearch;
		protected System.Web.UI.WebControls.Button butClear;
		protected System.Web.UI.WebControls.Label labName;
		protected System.Web.UI.WebControls.DropDownList DDLDept;
		protected System.Web.UI.WebControls.Label labTime;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPAward;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPClose;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				DataSet ds = dept.GetDropList();
				this.DDLDept.DataSource=ds;
				this.DDLDept.DataTextField = "DT_NAME";
				this.DDLDept.DataValueField = "DT_ID";
				this.DDLDept.DataBind();
				this.DDLDept.Items.Insert(0,new ListItem("请选择",""));
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.butSearch.Click += new System.EventHandler(this.butSearch_Click);
			this.butClear.Click += new System.EventHandler(this.butClear_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void butClear_Click(object sender, System.EventArgs e)
		{
			DDLDept.SelectedIndex = 0;
			this.DPAward.Text = "";
			this.DPClose.Text = "";
		}

		private void butSearch_Click(object sender, System.EventArgs e)
		{
			string dept_ID= this.DDLDept.SelectedValue.ToString();
			// A blank picker widens the range to DateTime.MinValue or DateTime.MaxValue, while
			// non-blank text goes through DateTime.Parse, which throws on text it cannot read.
			// With the placeholder selected and both pickers blank, the output is an empty id,
			// "@", MinValue, "@", MaxValue.
			DateTime datef=DPAward.Text.Trim()=="" ? DateTime.MinValue : DateTime.Parse(DPAward.Text);
			DateTime datet=DPClose.Text.Trim()=="" ? DateTime.MaxValue : DateTime.Parse(DPClose.Text);
			Response.Write(dept_ID+"@"+datef+"@"+datet);
		}
	}
}

/*
 * Echoes posted form values back, HTML-encoded, from two buttons and reads a vote table from a
 * third; page load does nothing.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;


namespace Admin.commentManger
{
	/// <summary>
	/// WebForm2 的摘要说明。
	/// </summary>
	public class WebForm2 :ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlInputButton Save;
		protected System.Web.UI.HtmlControls.HtmlInputButton DeleteBtn;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.HtmlControls.HtmlInputText aa1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
		protected System.Web.UI.WebControls.TextBox TextName;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Text.StringBuilder str=new StringBuilder();
		protected string aaa=null;

		/// <summary>
		/// Reads and writes the Skin member inherited from ParentPage.
		/// </summary>
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin=value;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
			}
		}

		protected override void OnInit(EventArgs e)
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
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Save.ServerClick += new System.EventHandler(this.Save_ServerClick);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void Save_ServerClick(object sender, System.EventArgs e)
		{
			// Request["aa2"] is null when no such field was posted, and ToString then throws.
			string temp=Request["aa2"].ToString();
			Response.Write(HttpUtility.HtmlEncode(temp)+":"+ HttpUtility.HtmlEncode(Hidden1.Value));
		}

		private bool checkText()
		{
			return false;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			string temp=Hidden1.Value.Trim();
			
			// Hidden1 holds a comma-separated list of field names. The loop skips the first three
			// and the last, so 'a,b,c,d,e,' splits into six entries and only d and e are echoed.
			// Each named field must have been posted or ToString throws.
			string[] temp1 = temp.Split(Convert.ToChar(","));
			for(int i = 3;i<temp1.Length-1;i++)
			{
				string temp2=temp1[i].ToString();
				string temp3=Request[temp2].ToString();
				Response.Write(HttpUtility.HtmlEncode(temp3)+"<br>");
			}
		}

		/// <summary>
		/// Concatenates every column of the rows with vt_id 85 from the vote set for id 19 into
		/// temp, then returns null; Button6 discards the result.
		/// </summary>
		public string GetDataTableInfo()
		{
			string temp=null;
			DAOWeb_TB_VOTE dao_vote=new DAOWeb_TB_VOTE();
			DataSet ds=dao_vote.GetTB_VOTEByVT_QNID("19");
			DataTable dt=ds.Tables[0];
			DataRow[] cc=dt.Select("vt_id=85");
			foreach(DataRow dr in cc)
			{
				foreach(DataColumn dc in dr.Table.Columns)
					temp+=dr[dc].ToString();
			}
			return null;
		}


		private void Button6_Click(object sender, System.EventArgs e)
		{
			GetDataTableInfo();
		}
	}
}

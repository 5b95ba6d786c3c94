/*
 * Search form for the counting lists. After IsSession, it limits non-admin users to their own
 * department, titles the page from the type parameter and sets both dates to today. Save_Click
 * redirects with did, stime and etime in the query string. When type is "skim" it goes to
 * SkimList.aspx, and otherwise to NumList.aspx.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DataAccess;
using Common;
using DataCommon;
using AjaxPro;

using Lucene.Net.Analysis;
using System.Xml.Serialization;
using System.Security.Cryptography;


namespace Admin.GovMsg
{
	public class SkimSearch : ParentPage
	{
		protected System.Web.UI.WebControls.Button Save;
		protected string type=null;
		protected string SkinPath
		{
			get
			{
				return Skin ;
			}
			set
			{
				this.Skin = value ;
			}
		}
		protected System.Web.UI.WebControls.Label lbTitleName;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker startTime;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker endTime;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//是否登陆
			IsSession();
			// type is read on every request, postbacks included, because Save_Click uses it. The
			// request must carry a type parameter or ToString throws.
			type=Request["type"].ToString();
			//如果具有行政服务中心管理员权限可以选择具体地部门而用户只能选择自己所属的部门
			if(!this.Page.IsPostBack)
			{
				if (IsAdmin())
				{
					// Admins may pick any department from the picker.
					SelectButton1.Enabled=true;
				}
				else
				{
					// For non-admins the picker is disabled and read-only and is preset from
					// Session DeptName and orgDn, so submitting can only send their own
					// department.
					SelectButton1.Enabled=false;
					SelectButton1.Readonly = true;
					SelectButton1.SelectedText=Session["DeptName"].ToString();
					SelectButton1.SelectedValue=Session["orgDn"].ToString();
				}
				if(type == "skim")
					this.lbTitleName.Text="政府信息公开浏览数";
				else
					this.lbTitleName.Text="政府信息公开发布数";

				// Both dates default to today, so an unchanged submit sends the same day as start
				// and end.
				this.endTime.Text=System.DateTime.Now.ToShortDateString();
				this.startTime.Text=System.DateTime.Now.ToShortDateString();
			}

		}

		#region Web Form Designer generated code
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
			this.Save.Click += new System.EventHandler(this.Save_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Save_Click(object sender, System.EventArgs e)
		{
			// SelectedValue is the orgDn for non-admins and the picked value for admins. It is
			// passed as did without change.
			string deptid=SelectButton1.SelectedValue.ToString();
			if(type=="skim")
			{
				// The date texts go into the URL exactly as entered.
				Response.Redirect("SkimList.aspx?did="+deptid+"&stime="+this.startTime.Text.ToString()+"&etime="+this.endTime.Text);
			}
			else
			{
				Response.Redirect("NumList.aspx?did="+deptid+"&stime="+this.startTime.Text+"&etime="+this.endTime.Text);
			}
		}
	}
}

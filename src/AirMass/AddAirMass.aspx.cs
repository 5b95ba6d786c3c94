/*
 * Adds one air-quality record. The form starts empty. The success button copies every text box and
 * the three drop-down selections into a DTOWeb_AirMass and passes it to DAOWeb_AirMass.Insert. A
 * return of 1 writes a script that calls GoToNextPage with VindicateAirMass.aspx. Any other return
 * value writes a failure alert.
 */
using System;
using System.Data;using System.Text;using System.Security.Cryptography; 
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Common;
using DataAccess;
using DataCommon;

namespace Admin.AirMass
{
	/// <summary>
	/// AddAirMass 的摘要说明。
	/// </summary>
	public class AddAirMass : ParentPage
	{
		protected System.Web.UI.WebControls.Label tbContentName;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.TextBox TxtAPI_grain;
		protected System.Web.UI.WebControls.TextBox Txtgrade_grain;
		protected System.Web.UI.WebControls.TextBox Txtgrade_sulfurdioxide;
		protected System.Web.UI.WebControls.TextBox Txtgrade_nitrogen;
		protected System.Web.UI.WebControls.TextBox Txtassess;
		protected System.Web.UI.WebControls.TextBox Txtinfectant;
		protected System.Web.UI.WebControls.TextBox Txtdescription;
		protected System.Web.UI.WebControls.TextBox TxtAPI_sulfurdioxide;
		protected System.Web.UI.WebControls.TextBox TxtAPI_nitrogen;
		protected System.Web.UI.WebControls.TextBox TxtDateTime;
		protected System.Web.UI.WebControls.DropDownList DrpColor;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.DropDownList ddlryhlColor;
		protected System.Web.UI.WebControls.DropDownList ddlryhdcolor;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin=value;}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are wired in InitializeComponent before base.OnInit, so success_Click is
		/// attached before postback events are raised.
		/// </summary>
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}


		private void success_Click(object sender, System.EventArgs e)
		{



			// These locals are copied into the DTO below. titleDate is taken from TxtDateTime.Text
			// a second time rather than from this local, which gives the same value.
			string titleDate=this.TxtDateTime.Text;
			string API_grain=this.TxtAPI_grain.Text;
			string API_sulfurdioxide=this.TxtAPI_sulfurdioxide.Text;
			string API_nitrogen=this.TxtAPI_nitrogen.Text;
			string assess=this.Txtassess.Text;
			string infectant=this.Txtinfectant.Text;
			string description=this.Txtdescription.Text;
			string grade_grain=this.Txtgrade_grain.Text;
			string grade_sulfurdioxide=this.Txtgrade_sulfurdioxide.Text;
			string grade_nitrogen=this.Txtgrade_nitrogen.Text;

			// SelectedValue is the value of the chosen item, or an empty string when the list has
			// no selection.
			string selColor=this.DrpColor.SelectedValue;
			string ryhlColor=this.ddlryhlColor.SelectedValue;
			string ryhdColor=this.ddlryhdcolor.SelectedValue;

			DTOWeb_AirMass dtoAirMass=new DTOWeb_AirMass();
			dtoAirMass.titleDate=this.TxtDateTime.Text;
			dtoAirMass.API_grain=API_grain;
			dtoAirMass.API_nitrogen=API_nitrogen;
			dtoAirMass.API_sulfurdioxide=API_sulfurdioxide;
			dtoAirMass.assess=assess;
			dtoAirMass.description=description;
			dtoAirMass.grade_grain=grade_grain;
			dtoAirMass.grade_nitrogen=grade_nitrogen;
			dtoAirMass.grade_sulfurdioxide=grade_sulfurdioxide;
			dtoAirMass.infectant=infectant;

			dtoAirMass.selColor=selColor;
			dtoAirMass.ryhlColor=ryhlColor;
			dtoAirMass.ryhdColor=ryhdColor;

			DAOWeb_AirMass DaoAirMass=new DAOWeb_AirMass();
			// Only a return of exactly 1 counts as success. An exception thrown by Insert is not
			// caught in this method.
			int result=DaoAirMass.Insert(dtoAirMass);

			// The for=window event=onload attributes tie the call to the window's onload event, so
			// it runs after the page has loaded.
			if(result==1)
				this.Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','VindicateAirMass.aspx');</script>");
			else
				this.Response.Write("<script language=javascript>alert('添加失败！');</script>");
			
		}
	}
}

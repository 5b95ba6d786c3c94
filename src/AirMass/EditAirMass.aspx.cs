/*
 * Edits one air-quality record, identified by the Subject_ID query-string value. On the first
 * request, Page_Load loads the record through SelectAirMassByAirMassID and fills the text boxes
 * and the three drop-downs from its first row. Postbacks keep whatever the user has edited.
 * btnOk_Click reads Subject_ID again and builds a DTOWeb_AirMass from the form with that ID, then
 * calls Update. A result of 1 writes a script that goes on to VindicateAirMass.aspx; any other
 * result writes a failure alert.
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
	/// EditAirMass 的摘要说明。
	/// </summary>
	public class EditAirMass : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox TxtDateTime;
		protected System.Web.UI.WebControls.Label tbContentName;
		protected System.Web.UI.WebControls.TextBox TxtAPI_grain;
		protected System.Web.UI.WebControls.TextBox Txtgrade_grain;
		protected System.Web.UI.WebControls.TextBox TxtAPI_sulfurdioxide;
		protected System.Web.UI.WebControls.TextBox Txtgrade_sulfurdioxide;
		protected System.Web.UI.WebControls.TextBox TxtAPI_nitrogen;
		protected System.Web.UI.WebControls.TextBox Txtgrade_nitrogen;
		protected System.Web.UI.WebControls.TextBox Txtassess;
		protected System.Web.UI.WebControls.TextBox Txtinfectant;
		protected System.Web.UI.WebControls.TextBox Txtdescription;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;

		/// <summary>
		/// AirID is an ordinary page field, so the value set in Page_Load does not survive to the
		/// next postback. This is why btnOk_Click reads it from the query string again.
		/// </summary>
		public int  AirID;
		protected System.Web.UI.WebControls.DropDownList DrpColor;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin=value;}
		}
		protected System.Web.UI.WebControls.DropDownList ddlryhlColor;
		protected System.Web.UI.WebControls.DropDownList ddlryhdcolor;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// A missing or empty Subject_ID skips loading and leaves the form blank. A value
				// that is not numeric makes Convert.ToInt32 throw.
				if(Request.QueryString["Subject_ID"]!=null && Request.QueryString["Subject_ID"].ToString()!="")
				{
					string AirID=Request.QueryString["Subject_ID"];
					DAOWeb_AirMass dao=new DAOWeb_AirMass();
					this.AirID=Convert.ToInt32(AirID);
					DataSet ds=new DataSet();
					ds=dao.SelectAirMassByAirMassID(this.AirID);
					// Only the first row is used. When there are no rows, the controls stay empty.
					if(ds.Tables[0].Rows.Count>0)
					{
						// ToString turns a DBNull column into an empty string, so null fields show
						// as empty boxes.
						TxtDateTime.Text=ds.Tables[0].Rows[0]["titleDate"].ToString();
						TxtAPI_grain.Text=ds.Tables[0].Rows[0]["API_grain"].ToString();
						TxtAPI_nitrogen.Text=ds.Tables[0].Rows[0]["API_nitrogen"].ToString();
						TxtAPI_sulfurdioxide.Text=ds.Tables[0].Rows[0]["API_sulfurdioxide"].ToString();
						Txtassess.Text=ds.Tables[0].Rows[0]["assess"].ToString();
						Txtdescription.Text=ds.Tables[0].Rows[0]["description"].ToString();
						Txtgrade_grain.Text=ds.Tables[0].Rows[0]["grade_grain"].ToString();
						Txtgrade_nitrogen.Text=ds.Tables[0].Rows[0]["grade_nitrogen"].ToString();
						Txtgrade_sulfurdioxide.Text=ds.Tables[0].Rows[0]["grade_sulfurdioxide"].ToString();
						Txtinfectant.Text=ds.Tables[0].Rows[0]["infectant"].ToString();


						string selColor=ds.Tables[0].Rows[0]["selColor"].ToString();
						string ryhlColor=ds.Tables[0].Rows[0]["ryhlColor"].ToString();
						string ryhdColor=ds.Tables[0].Rows[0]["ryhdColor"].ToString();
						// If the list already has items, setting SelectedValue to a value that is
						// not among them throws ArgumentOutOfRangeException. Stored colour values
						// must therefore match the list's item values.
						this.DrpColor.SelectedValue=selColor;
						this.ddlryhlColor.SelectedValue=ryhlColor;
						this.ddlryhdcolor.SelectedValue=ryhdColor;
					}
				}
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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void btnOk_Click(object sender, System.EventArgs e)
		{
			// Without Subject_ID, AirID keeps its default of 0, and Update is called with
			// AirMassID 0.
			if(Request.QueryString["Subject_ID"]!=null && Request.QueryString["Subject_ID"].ToString()!="")
				AirID=Convert.ToInt32(Request.QueryString["Subject_ID"]);


			DAOWeb_AirMass daoDAoAirMass=new DAOWeb_AirMass();
			DTOWeb_AirMass dtoDtoAirMass=new DTOWeb_AirMass();
			// Every field is taken from the posted form, so the current contents of the boxes
			// replace the stored record in full.
			dtoDtoAirMass.API_grain=TxtAPI_grain.Text;
			dtoDtoAirMass.API_nitrogen=TxtAPI_nitrogen.Text;
			dtoDtoAirMass.API_sulfurdioxide=TxtAPI_sulfurdioxide.Text;
			dtoDtoAirMass.assess=Txtassess.Text;
			dtoDtoAirMass.description=Txtdescription.Text;
			dtoDtoAirMass.grade_grain=Txtgrade_grain.Text;
			dtoDtoAirMass.grade_nitrogen=Txtgrade_nitrogen.Text;
			dtoDtoAirMass.grade_sulfurdioxide=Txtgrade_sulfurdioxide.Text;
			dtoDtoAirMass.infectant=Txtinfectant.Text;
			string selColor=DrpColor.SelectedValue;
			dtoDtoAirMass.selColor=selColor;
			
			string ryhlColor=this.ddlryhlColor.SelectedValue;
			dtoDtoAirMass.ryhlColor=ryhlColor;
			dtoDtoAirMass.ryhdColor=this.ddlryhdcolor.SelectedValue;
			dtoDtoAirMass.titleDate=TxtDateTime.Text;

			dtoDtoAirMass.AirMassID=AirID;

			// Only a result of exactly 1 counts as success.
			int result=daoDAoAirMass.Update(dtoDtoAirMass);

			if(result==1)
				this.Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','VindicateAirMass.aspx');</script>");
			else
				this.Response.Write("<script language=javascript>alert('修改失败！');</script>");	
		}
	}
}

/*
 * Query page for the monitor section. It reads a category from the "type" query value, labels and
 * shapes the form on first load, and when the query button is clicked it passes a date range to
 * the matching list page. The range goes through Session. The webLogin and sysLogin categories and
 * the user-register fallback store a DTO under "LoginTime", the other date categories store plain
 * strings under "StartTime" and "EndTime", and ProceedSum sends a department in the query string
 * instead. Every branch ends in Server.Transfer, so the target page runs in the same request and
 * sees the Session values written just before.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
namespace Admin.monitor
{
	/// <summary>
	/// TimeQuery 的摘要说明。
	/// </summary>
	public class TimeQuery : ParentPage
	{
		/// <summary>
		/// Category key from the query string. It is read again on every load, postbacks included,
		/// because btnQuery_ServerClick branches on it and fields are not kept between requests.
		/// </summary>
		protected string type=null;
		/// <summary>
		/// All three DTOs go to the list pages under the one Session key "LoginTime", and each list
		/// page casts the value to its own type. A category must therefore store the DTO type that
		/// its list page expects.
		/// </summary>
		protected DataCommon.DTOWeb_JK_USERLOGIN dto_userLogin=new DTOWeb_JK_USERLOGIN();
        protected DataCommon.DTOWeb_JK_SYSLOGIN dto_sysLogin=new DTOWeb_JK_SYSLOGIN();
		protected DataCommon.DTOWeb_JK_USERREGISTER dto_userRegister=new DTOWeb_JK_USERREGISTER();
		/// <summary>
		/// Source of the department list, which is shown only for the ProceedSum category.
		/// </summary>
		DataAccess.DAOWeb_TB_PROCEEDSUM dao_proceedsum=new DAOWeb_TB_PROCEEDSUM();
		protected System.Web.UI.WebControls.Label lbQueryType;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnQuery;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker TimeStart;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker TimeEnd;
		protected System.Web.UI.WebControls.Label lbTimeStart;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DropDownList ddlProceedName;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Reset1;

		protected string SkinPath
		{
			set{Skin=value;}
			get{ return Skin;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			type=Request["type"].ToString();
			// Copies the category into a hidden input so client-side code on the page can read it.
			Hidden1.Value=type;
			if(!this.IsPostBack)
			{
				// Both pickers default to today on first load, and Reset1_ServerClick restores the
				// same values.
				TimeStart.Text=System.DateTime.Now.ToShortDateString();
				TimeEnd.Text=System.DateTime.Now.ToShortDateString();
				// Writes a script tag that calls the page's client-side Check function.
				Label2.Text="<script>Check();</script>";
				// Any type value not matched below falls through to the final else and gets the
				// user registration heading.
				if(type=="webLogin")
				{
					lbQueryType.Text="前台用户登录监控";
					ddlProceedName.Visible=false;
				}
				else if(type=="sysLogin")
				{
					lbQueryType.Text="后台用户登录监控";
					ddlProceedName.Visible=false;
				}
				else if(type=="clicknum")
				{
					lbQueryType.Text="网站日访问量监控";
					ddlProceedName.Visible=false;
				}
				else if(type=="zfOpen")
				{
					lbQueryType.Text="政府公开维护统计";
					ddlProceedName.Visible=false;
				}
				else if(type=="WeekList")
				{
					lbQueryType.Text="每周之最统计";
					ddlProceedName.Visible=false;
				}
				else if(type=="GovOpen")
				{
					lbQueryType.Text="政务公开维护监控";
					ddlProceedName.Visible=false;
				}
				else if(type=="ProceedingList")
				{
					lbQueryType.Text="网上办事监控";
					ddlProceedName.Visible=false;
				}
				else if(type=="News")
				{
					lbQueryType.Text="新闻中心维护监控";
					ddlProceedName.Visible=false;
				}
				else if(type=="ProceedSum")
				{
					lbQueryType.Text="网上办事维护";
					// ProceedSum swaps the date pickers for the department list. The start label
					// becomes the department caption, and both pickers and the separator label are
					// hidden.
					lbTimeStart.Text="部门名称";
					TimeEnd.Visible=false;
					TimeStart.Visible=false;
					Label1.Visible=false;
					BinderProceedName();
				}
				else
				{
					lbQueryType.Text="用户注册监控";
					ddlProceedName.Visible=false;
				}
			}
		}
		private void BinderProceedName()
		{
			// Each item takes its text from dt_name and its value from dt_id.
			DataSet ds=dao_proceedsum.GetProceedSUMInfo();
			Common.BindDropDownList.DataBindDropDownList(ddlProceedName,ds,"dt_name","dt_id");
			// The placeholder has an empty value, which btnQuery_ServerClick reads as "no
			// department chosen" and sends to the summary list.
			ddlProceedName.Items.Insert(0,new System.Web.UI.WebControls.ListItem("请选择部门",""));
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnQuery.ServerClick += new System.EventHandler(this.btnQuery_ServerClick);
			this.Reset1.ServerClick += new System.EventHandler(this.Reset1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnQuery_ServerClick(object sender, System.EventArgs e)
		{
			
			// This ordering check runs before the per-type branches, for every category that
			// uses dates, when both dates are filled in.
			if(type!="ProceedSum" && TimeStart.Text!="" && TimeEnd.Text!="" && DateTime.Parse(TimeStart.Text)>DateTime.Parse(TimeEnd.Text))
				Response.Write("<script language = javascript>alert('起始时间不能大于结束时间')</script>");
			else if(type=="webLogin")
			{
				// If both dates are empty there is no range, and the list page finds no LoginTime
				// entry. If only one date is filled, the else branch runs.
				if(TimeStart.Text=="" && TimeEnd.Text=="")
					Server.Transfer("webLoginList.aspx");
					
				else
				{
					// webLogin stores parsed DateTime values, while sysLogin and user registration
					// store the raw text. webLoginList turns the values back into text with
					// ToShortDateString.
					dto_userLogin.LOGINTIME=DateTime.Parse(this.TimeStart.Text);
					dto_userLogin.LoginEndTIme=DateTime.Parse(this.TimeEnd.Text);
					Session["LoginTime"]=dto_userLogin;
					Server.Transfer("webLoginList.aspx");
				}
			}
			else if(type=="sysLogin")
			{
				if(this.TimeStart.Text=="" && this.TimeEnd.Text=="")
					Server.Transfer("sysLoginList.aspx");
					
				else
				{
					dto_sysLogin.LOGINTIME=TimeStart.Text;
					dto_sysLogin.LOGINTIME_END=TimeEnd.Text;
					Session["LoginTime"]=dto_sysLogin;
					Server.Transfer("sysLoginList.aspx");
				}
			}
			else if(type=="clicknum")
			{
				if(this.TimeStart.Text=="" && this.TimeEnd.Text=="")
				{
					// The keys are cleared here so that a range left over from an earlier query is
					// not picked up by the list page.
					Session["StartTime"]=null;
					Session["EndTime"]=null;
					Server.Transfer("ClickList.aspx");
				}
					
				else
				{
					Session["StartTime"]=this.TimeStart.Text;
					Session["EndTime"]=this.TimeEnd.Text;
					Server.Transfer("ClickList.aspx");
				}
			}
			else if(type=="zfOpen")
			{
				if(this.TimeStart.Text=="" && this.TimeEnd.Text=="")
				{
					Session["StartTime"]=null;
					Session["EndTime"]=null;
					Server.Transfer("ZfOpenList.aspx");
				}
					
				else
				{
					Session["StartTime"]=this.TimeStart.Text;
					Session["EndTime"]=this.TimeEnd.Text;
					Server.Transfer("ZfOpenList.aspx");
				}
			}
            else if (type == "WeekList")
            {
                if (this.TimeStart.Text == "" && this.TimeEnd.Text == "")
                {
                    Session["StartTime"] = null;
                    Session["EndTime"] = null;
                    Server.Transfer("WeekList.aspx");
                }

                else
                {
                    Session["StartTime"] = this.TimeStart.Text;
                    Session["EndTime"] = this.TimeEnd.Text;
                    Server.Transfer("WeekList.aspx");
                }
            }
			else if(type=="GovOpen")
			{
				if(this.TimeStart.Text=="" && this.TimeEnd.Text=="")
				{
					Session["StartTime"]=null;
					Session["EndTime"]=null;
					// The GovOpen list is opened with opp=1 in its query string, whether or not a
					// range was given.
					Server.Transfer("GovOpenList.aspx?opp=1");
				}
					
				else
				{
					Session["StartTime"]=this.TimeStart.Text;
					Session["EndTime"]=this.TimeEnd.Text;
					Server.Transfer("GovOpenList.aspx?opp=1");
				}
			}
			else if(type=="News")
			{
				if(this.TimeStart.Text=="" && this.TimeEnd.Text=="")
				{
					Session["StartTime"]=null;
					Session["EndTime"]=null;
					Server.Transfer("NewsList.aspx");
				}
					
				else
				{
					Session["StartTime"]=this.TimeStart.Text;
					Session["EndTime"]=this.TimeEnd.Text;
					Server.Transfer("NewsList.aspx");
				}
			}
			else if(type=="ProceedingList")
			{
				if(this.TimeStart.Text=="" && this.TimeEnd.Text=="")
				{
					Session["StartTime"]=null;
					Session["EndTime"]=null;
					Server.Transfer("ProceedingList.aspx");
				}
					
				else
				{
					Session["StartTime"]=this.TimeStart.Text;
					Session["EndTime"]=this.TimeEnd.Text;
					Server.Transfer("ProceedingList.aspx");
				}
			}
			else if(type=="ProceedSum")
			{
				// An empty selected value means the placeholder item is selected. Otherwise the
				// department id and its display text go to ProceedQuery.aspx in the query string.
				if(ddlProceedName.SelectedValue=="")
					Server.Transfer("ProceedSumList.aspx");
				else
					Server.Transfer("ProceedQuery.aspx?id=" + ddlProceedName.SelectedValue + "&name=" + ddlProceedName.SelectedItem.Text);
			}
			else
			{
				// Fallback for any other type value, matching the user registration heading set on
				// first load.
				if(this.TimeStart.Text=="" && this.TimeEnd.Text=="")
					Server.Transfer("uRegisterList.aspx");
				else
				{
					dto_userRegister.TIME=this.TimeStart.Text;
					dto_userRegister.TIMEEND=this.TimeEnd.Text;
					Session["LoginTime"]=dto_userRegister;
					Server.Transfer("uRegisterList.aspx");
				}
			}
		}

		/// <summary>
		/// Puts both pickers back to today's date without running a query.
		/// </summary>
		private void Reset1_ServerClick(object sender, System.EventArgs e)
		{
			TimeStart.Text=DateTime.Now.ToShortDateString();
			TimeEnd.Text=DateTime.Now.ToShortDateString();
		}
	}

}

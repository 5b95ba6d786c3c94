/*
 * Collects a new advertisement from the form, checks the upload against the selected type, and
 * inserts the record. On the first request the start and end pickers get default dates, and the
 * position and type lists are bound, each with a blank first entry. On save, once page validation
 * passes, GetFileInfo.SetFileExName classifies the posted file name, and its code must match the
 * selected type. Only then are the form values copied into dtoWeb_advInfo and file name and path
 * taken from GetFileInfo before InsertAdvInfo runs. Success redirects to AdvList.aspx; any other
 * outcome writes an alert script into Label1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin.AdManage.MyFile;
using Common;
using DataAccess;
using DataCommon;

namespace Admin.AdManage
{
	/// <summary>
	/// AdAdd 的摘要说明。
	/// </summary>
	public class AdAdd : ParentPage
	{
		protected System.Web.UI.WebControls.DropDownList ddlApName;
		protected System.Web.UI.WebControls.DropDownList ddlAT_NAME;
		protected System.Web.UI.WebControls.DropDownList ddlAI_ISLINK;
		protected System.Web.UI.WebControls.TextBox txtAI_URLLINK;
		protected System.Web.UI.WebControls.RadioButtonList adaAI_ISOK;
		protected System.Web.UI.WebControls.DropDownList ddlAI_PRI;
		protected System.Web.UI.HtmlControls.HtmlInputText txtAI_NAME;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtAI_MEMO;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtAI_SCRIPT;
		protected System.Web.UI.HtmlControls.HtmlInputFile FileName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Save;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected Beyondbit.CService.WebControls.TimeControl.DateTimePicker StartDateTiem;
		protected Beyondbit.CService.WebControls.TimeControl.DateTimePicker EndDateTime;
		protected string SkinPath 
		{
			set
			{
				this.Skin = value;
			}
			get
			{
				return this.Skin;
			}
		}
		protected string aiId = null;
		protected DTOWeb_TB_ADVINFO dtoWeb_advInfo = new DTOWeb_TB_ADVINFO();
		protected System.Data.DataSet ds = null;
		protected DAOWeb_TB_Advposition daoWeb_Postion = new DAOWeb_TB_Advposition();
		protected DAOWeb_TB_ADVTYPE daoWeb_AdType = new DAOWeb_TB_ADVTYPE();
		protected DAOWeb_TB_ADVINFO daoWeb_Advinfo = new DAOWeb_TB_ADVINFO();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, so GetFileInfo stays callable from client
			// script through AjaxPro.
			AjaxPro.Utility.RegisterTypeForAjax(typeof(Admin.AdManage.MyFile.GetFileInfo));
			// Defaults and list binding happen only on the first request, so a rebind does not
			// reset the user's choices on postback.
			if (!Page.IsPostBack)
			{
				StartDateTiem.Value = System.DateTime.Now;
				// The end date defaults to three months after the start date.
				EndDateTime.Value = System.DateTime.Now.AddMonths(3);
				AdvpositionBinder();
				AdvTypeBinder();
			}

		}
		public void AdvpositionBinder()
		{
			ds = daoWeb_Postion.GetPostionName();
			
			BindDropDownList.DataBindDropDownList(this.ddlApName,ds,"AP_NAME","AP_ID");
			// The blank entry is inserted after binding so it stays at index 0. If it is still
			// selected on save, Convert.ToInt32 of its empty value throws and the catch shows the
			// failure alert.
			ddlApName.Items.Insert(0,new System.Web.UI.WebControls.ListItem("- -选择所有位置- -",""));
		}
		public void AdvTypeBinder()
		{
			ds = daoWeb_AdType.GetAllAdvType();
			
			BindDropDownList.DataBindDropDownList(this.ddlAT_NAME,ds,"AT_NAME","AT_ID");
			ddlAT_NAME.Items.Insert(0,new System.Web.UI.WebControls.ListItem("  - -请选择类型- - ",""));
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
			this.Save.Click += new System.EventHandler(this.Save_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Save_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				bool saveFlag=false;//不保存标志
				// The selected type id decides which file class is accepted: "1" needs code "2"
				// from SetFileExName, and every other type needs code "1".
				string datatype=((ListControl) this.ddlAT_NAME).SelectedValue.ToString();
				if (datatype=="1")
				{
					//stfile存放的目录
					string stfile=this.FileName.PostedFile.FileName;
					//获取扩展名
					string temp=GetFileInfo.SetFileExName(stfile);
					if (temp!="2") //swf
						this.Label1.Text="<script>alert('文件格式必须为*.swf[动态flash]');</script>";
					else saveFlag=true;
				}
				else
				{
					//stfile存放的目录
					string stfile=this.FileName.PostedFile.FileName;
					//获取扩展名
					string temp=GetFileInfo.SetFileExName(stfile);
					if (temp!="1") //图片
						this.Label1.Text="<script>alert('文件格式必须为*.gif[静态图片]');</script>";
					else saveFlag=true;
				}
				// When the format check failed, the alert script is already in Label1 and nothing
				// is saved.
				if (saveFlag)
				{
					try
					{
						string filename="";
						dtoWeb_advInfo.AI_NAME=((HtmlInputControl) this.txtAI_NAME).Value.Trim();
						// Both list values must be integer text. A conversion error jumps to the
						// catch below.
						dtoWeb_advInfo.AI_TYPE=Convert.ToInt32(((ListControl) this.ddlAT_NAME).SelectedValue);
						dtoWeb_advInfo.AI_POSITION=Convert.ToInt32(((ListControl) this.ddlApName).SelectedValue);
						dtoWeb_advInfo.AI_START_TIME=Convert.ToDateTime(this.StartDateTiem.Value);
						dtoWeb_advInfo.AI_END_TIME=Convert.ToDateTime(this.EndDateTime.Value);
						dtoWeb_advInfo.AI_MEMO=this.txtAI_MEMO.Value.Trim();
						dtoWeb_advInfo.AI_ISLINK=((ListControl) this.ddlAI_ISLINK).SelectedValue;
						dtoWeb_advInfo.AI_URLLINK=this.txtAI_URLLINK.Text.Trim();
						dtoWeb_advInfo.AI_SCRIPT=this.txtAI_SCRIPT.Value.Trim();
					
						filename=FileName.PostedFile.FileName;
						//获取新广告名
						filename=GetFileInfo.GetFileName(filename);
		
		
						dtoWeb_advInfo.AI_FILENAME=filename;
					
						// GetFilePath receives the new name, the upload control and the folder
						// name "advInfo", and its return value becomes the stored path.
						dtoWeb_advInfo.AI_FILEPATH=GetFileInfo.GetFilePath(filename,FileName,"advInfo");
						// Round-tripping through ToShortTimeString keeps only what the culture's
						// short time pattern shows, parsed back onto today's date.
						dtoWeb_advInfo.AI_DATE=System.Convert.ToDateTime(System.DateTime.Now.ToShortTimeString());
						// The radio value is parsed as an integer and then as a boolean, so "0"
						// gives false and any other number gives true.
						dtoWeb_advInfo.AI_ISOK=System.Convert.ToBoolean(System.Convert.ToInt32(((ListControl) this.adaAI_ISOK).SelectedValue));
						dtoWeb_advInfo.AI_PRI=Convert.ToInt32(((ListControl) this.ddlAI_PRI).SelectedValue);
						int result = daoWeb_Advinfo.InsertAdvInfo(dtoWeb_advInfo);
						// A return value of 1 or more is treated as success.
						if (result >= 1)
						{
							// Passing false lets the request finish normally instead of aborting
							// the thread, so the catch below does not turn a successful redirect
							// into a failure alert.
							Response.Redirect("AdvList.aspx",false);
						}
						else
						{
							this.Label1.Text="<script>alert('添加失败')</script>";
						}
					}
					catch
					{
						// Any exception, whether from conversion or from the insert, produces the
						// same alert.
						this.Label1.Text="<script>alert('添加失败')</script>";
					}
					
				}
			}
		
		}

		private void Saves_ServerClick(object sender, System.EventArgs e)
		{
		
		}
	}
}

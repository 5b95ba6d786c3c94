/*
 * Stores a text message for one or more phone numbers. Page_Load checks the session. On the first
 * request it hides the start-date box and its picker image and hooks client script to the two
 * radio buttons and the OK button. On submit, bntOK_Click splits the phone box on commas and
 * inserts one message per number, each with the same content and start date. It then shows a
 * result alert and sends the browser two pages back.
 */
using System; 
using System.Web; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using Beyondbit.CService.WebControls;


		namespace Admin.admin.MsgManage
		{
			/// <summary>
			/// Msg_Add 的摘要说明。
			/// </summary>
			public class Msg_Add : ParentPage
			{
				protected System.Web.UI.WebControls.Button bntOK;
				protected System.Web.UI.WebControls.TextBox txt_Phone;
				protected System.Web.UI.WebControls.TextBox StartDateTiem;
				protected System.Web.UI.HtmlControls.HtmlTextArea txt_MsgContent;
				protected System.Web.UI.HtmlControls.HtmlImage IMG_StartDate;
				protected System.Web.UI.WebControls.RadioButton rb_stime;
				protected System.Web.UI.WebControls.RadioButton rb_dtime;

				DataAccess.DAOWeb_TB_MsgSend TB_MsgSend = new DataAccess.DAOWeb_TB_MsgSend();
				protected String SkinPath {
					get{
						return Skin;
					}
					set{
						Skin = value;
					}
				}
				/// <summary>
				/// Falls back to "0" when the query string has no getID; getType likewise falls
				/// back to "".
				/// </summary>
				public string getid
				{
					get{
						return Request.QueryString["getID"]==null ? "0":Request.QueryString["getID"].ToString();
					}
				}
				public string getType
				{
					get{
						return Request.QueryString["Type"]==null ? "":Request.QueryString["Type"].ToString();
					}
				}
			
				private void Page_Load(object sender, System.EventArgs e)
				{
					IsSession();
					if (!IsPostBack)
					{
						// These controls are hidden with an inline style rather than
						// Visible=false, so they are still rendered and can be shown again on the
						// client.
						StartDateTiem.Attributes.Add("style","display:none;");
						IMG_StartDate.Attributes.Add("style","display:none;");
						rb_dtime.Attributes.Add("onclick","check_rb();");
						rb_stime.Attributes.Add("onclick","check_rb();");
						bntOK.Attributes.Add("onclick","return check_txt();");
					}}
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
					this.bntOK.Click += new System.EventHandler(this.bntOK_Click);
					this.Load += new System.EventHandler(this.Page_Load);

				}
				#endregion
				
		
				private void bntOK_Click(object sender, System.EventArgs e)
				{
					int count=-1;
					string str1=this.txt_Phone.Text;
					// Split(',') keeps empty and padded entries: "a,,b " gives "a", "", "b ", and
					// each is passed to the insert as is.
					string[] str2=str1.Split(',');
					for(int i=0;i<str2.Length;i++)
						count=TB_MsgSend.GetMsg_Insert(str2[i],this.txt_MsgContent.Value,this.StartDateTiem.Text);
					// count holds only the last insert's return value. With "111,222", the result
					// for 111 is overwritten by the result for 222 before this test.
					if(count>0)
						this.Page.RegisterStartupScript("ex","<script>alert('操作成功！');history.go(-2);</script>");
					else
                        this.Page.RegisterStartupScript("ex", "<script>alert('操作失败！');history.go(-2);</script>");
				}
			}
		}

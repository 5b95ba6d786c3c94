/*
 * Loads one info record, chosen by the "str" query value, into an edit form, along with its
 * column, template list, publishing department and attachment list. On save it writes the form
 * back, stores new uploads, deletes checked attachments and sends the browser to a list page
 * picked by "opp". ViewState "dtid" links these steps. Page_Load sets it before EditBind runs. A
 * value of "1" selects the SelectDept path in both EditBind and update; any other value is the
 * department id that update saves. Uploads and deletions run only after update returns 1.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.IO;
using DataAccess;

namespace Admin.GovMsg
{
	/// <summary>
	/// editInfo 的摘要说明。
	/// </summary>
	public class EditInfo : Admin.ParentPage
	{
		protected System.Web.UI.WebControls.TextBox txtnmae;
		protected System.Web.UI.WebControls.TextBox txtkey;
		protected System.Web.UI.WebControls.RadioButtonList rblKey;
		protected System.Web.UI.WebControls.DropDownList ddllDept;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPdate;
		protected System.Web.UI.WebControls.TextBox infoTime;
		protected System.Web.UI.WebControls.TextBox Publishtime;
		protected System.Web.UI.WebControls.TextBox txtSource;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectTiele;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.WebControls.TextBox txtBorwsenum;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
		protected System.Web.UI.WebControls.Button success;
		private DAOWeb_TB_Info daoweb = new DAOWeb_TB_Info();
		private DAOWeb_TB_InfoAttach DAOinfoattach = new DAOWeb_TB_InfoAttach();
		private DataCommon.DTOWeb_TB_InfoAttach  DTOinfoattach = new DataCommon.DTOWeb_TB_InfoAttach();
		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.WebControls.DropDownList ddlmodel;
		protected System.Web.UI.WebControls.TextBox txtselect;
		protected System.Web.UI.WebControls.TextBox txtDeptId;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectDept;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		/// <summary>
		/// A new instance is created for every request, so on postback update fills an empty DTO
		/// that carries only what update assigns, not the values EditBind read.
		/// </summary>
		DataCommon.DTOWeb_TB_Info dto = new DataCommon.DTOWeb_TB_Info();
		DataSet dataset = new DataSet();		

		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			IsSession();
			this.SelectTiele.SelectFunction="test";
			AjaxPro.Utility.RegisterTypeForAjax(typeof(WebUI.Common.AjaxMethod));
			if (!Page.IsPostBack)
			{
				if (IsAdmin()) 
				{
					ViewState["dtid"]="1"; //if="1"  账户为管理员
					SelectDept.Visible=true;
				}
				else
				{
					txtDeptId.Visible=true;
					txtDeptId.Enabled=false;
					SelectDept.Visible=false;
					// Non-admins start with the session department. EditBind replaces it with the
					// record's own department when that is non-zero, and update parses whichever
					// value remains.
					ViewState["dtid"]=Session["orgDn"].ToString(); //为06060001
					this.SelectTiele.Enabled=false;
					this.ddlmodel.Enabled=false;

				}
				// EditBind has to run after dtid is set, because it reads ViewState["dtid"] with
				// no null check.
				EditBind();
				GetContentPubattach();
				success.Attributes.Add("onclick","add();");
				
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
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void EditBind()
		{
			string intdid = Request.QueryString["str"].ToString();
			dto = daoweb.GetModel(int.Parse(intdid));

			txtnmae.Text=dto.IN_TITLE;
			txtkey.Text=dto.IN_KEY;
			string rb=dto.IN_KEYWORDRELATION;
			// A null or empty relation leaves the radio list at its default selection.
			if(rb!=""&&rb!=null)
				rblKey.SelectedValue=rb;
			
			//绑定部门
			if(dto.IN_PUBLISHDTID!=0) 
			{
			
				// Reached only when the stored department id is non-zero; at 0, dtid keeps its
				// Page_Load value. Admins get an editable selection. Others see the name
				// read-only, and dtid is overwritten with the record's department so that update
				// saves it back unchanged.
				if(ViewState["dtid"].ToString()=="1")  //if="1"  账户为管理员
				{
					this.SelectDept.SelectedValue=dto.IN_PUBLISHDTID.ToString();
					this.SelectDept.SelectedText=GetDeptName(dto.IN_PUBLISHDTID.ToString());
				}
				else
				{
					this.txtDeptId.Text=GetDeptName(dto.IN_PUBLISHDTID.ToString());
					ViewState["dtid"]=dto.IN_PUBLISHDTID.ToString();
				}				
			}
			
			DPdate.Text=dto.IN_SHOWTIME;
			// Dates are shown as short dates in the current culture, and update parses them back
			// with DateTime.Parse.
			infoTime.Text=dto.IN_INPUTTIME.ToShortDateString();
			Publishtime.Text=dto.IN_PUBLISHTIME.ToShortDateString();			
			txtSource.Text=dto.IN_SOURCE;
			
			InitialParent(dto.TI_ID.ToString(),dto.TM_ID.ToString());
			txtSequence.Text=dto.IN_SEQUENCE.ToString();
			txtBorwsenum.Text=dto.IN_BROWSENUM.ToString();
			
			this.txtContent.Text=dto.IN_CONTENT;
		}
		/// <summary>
		/// Asks the organisation web service, at the OrgServiceUrl app setting, for the
		/// department's XML. Returns the "name" attribute of the root's first child, or "" when the
		/// root has no children. A null XmlResolver keeps the parser from resolving external
		/// references.
		/// </summary>
		public string GetDeptName(string deptCode)
		{
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
			XmlNode node;
			obdeza.orgService.OrgService osAdmin=new obdeza.orgService.OrgService();
			osAdmin.Url = ConfigurationSettings.AppSettings["OrgServiceUrl"].ToString();
			xmlDoc.LoadXml(osAdmin.getOrgInfo(deptCode).OuterXml);
			node=xmlDoc.DocumentElement;
			if (node.ChildNodes.Count>0)
			{
				XmlNode curNode=node.ChildNodes[0];
				string deptname=curNode.Attributes["name"].Value;
				return deptname;
			}
			return "";
		}

		//绑定附件
		private void GetContentPubattach() 
		{
			// Numbers the attachments from 1 and sets Type to the last three characters of
			// IA_FILENAME, so "a.pdf" yields "pdf". The Kind column is added but left empty. An
			// empty result leaves rpList unbound.
			DAOWeb_TB_InfoAttach daoattach=new DAOWeb_TB_InfoAttach();
			DataSet ds=daoattach.selectIN_ID(Convert.ToInt32(Request.QueryString["str"].ToString()));
			if ( ds!=null &&  ds.Tables[0].Rows.Count> 0)
			{				
				ds.Tables[0].Columns.Add("No");
				ds.Tables[0].Columns.Add("Type");
				ds.Tables[0].Columns.Add("Kind");
				for(int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					ds.Tables[0].Rows[i]["No"]=(i+1).ToString();
					string kind=ds.Tables[0].Rows[i]["IA_FILENAME"].ToString();			
					ds.Tables[0].Rows[i]["Type"]=kind.Substring(kind.Length-3,3);
				}				
				this.rpList.DataSource =ds.Tables[0];
				this.rpList.DataBind();
			}
		}

		private void InitialParent( string upperId ,string tm_id)
		{
			DataAccess.DAOWeb_TB_Title daowebtitle = new DataAccess.DAOWeb_TB_Title();
			DataSet ds= daowebtitle.GetID(upperId);
			DataRow dr=ds.Tables[0].Rows[0];
			if(!dr.IsNull("ti_id")) this.SelectTiele.SelectedValue=dr["ti_id"].ToString();
			if(!dr.IsNull("ti_name")) this.SelectTiele.SelectedText=dr["ti_name"].ToString();	
			
			//绑定模板加载事件
			DataSet dsModel= daoweb.ddlModel(int.Parse(upperId));
			this.ddlmodel.DataSource=dsModel;
			this.ddlmodel.DataTextField="tm_name";
			this.ddlmodel.DataValueField="tm_id";
			this.ddlmodel.DataBind();

			// The template is preselected only when the record has one (tm_id not "0") and the
			// column offers any. The value is mirrored into txtselect because update reads the
			// template id from txtselect, not from ddlmodel. Clearing dsModel afterwards keeps the
			// items DataBind already copied into the list.
			if(tm_id!="0" && this.ddlmodel.Items.Count>0 )
			{
				this.ddlmodel.SelectedValue=tm_id;
				this.txtselect.Text=tm_id;
				dsModel.Clear();
			}
			
			
		}

		//删除附件
		private void GetAttachmentsToRemove() 
		{
			// Runs after upload. Each repeater row whose "del" box is ticked is deleted using the
			// id in its "IA_ID" hidden field. The list is then rebound so it shows the saved
			// state, including files just uploaded.
			ArrayList al=new System.Collections.ArrayList() ;
			for (int i=0;i<rpList.Items.Count;i++) 
			{
				CheckBox cbDel=(CheckBox)rpList.Items[i].FindControl("del");
				if(cbDel.Checked) 
				{
					HtmlInputHidden hfIA_ID=(HtmlInputHidden)rpList.Items[i].FindControl("IA_ID");
					this.DAOinfoattach.DeleteIA_ID(int.Parse(hfIA_ID.Value));		
				}
			}
			GetContentPubattach();
		}

		private void success_Click(object sender, System.EventArgs e)
		{
			// ti_id and tm_id only feed the return URL, and an empty query value leaves 0; for
			// example "ti_id=7&tm_id=" gives "?ti_id=7&tm_id=0".
			int ti_id=0;
			int tm_id=0;
			if(Request.QueryString["ti_id"].ToString()!="" ) ti_id=int.Parse(Request.QueryString["ti_id"].ToString());
			if(Request.QueryString["tm_id"].ToString()!="" ) tm_id=int.Parse(Request.QueryString["tm_id"].ToString());
			
			int i=update();
			if (i==1)
			{
				upload();
				GetAttachmentsToRemove();
				// "gui" returns to the layout list, and "gong" and "public" go to the proclaim
				// list, with "public" passing opp=public on. Any other value goes to
				// publishList.aspx.
				if (Request.QueryString["opp"]=="gui")
				{
					Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('修改成功','../layout/layouttextlist.aspx?ti_id=" + ti_id + "&tm_id=" + tm_id +"');</script>");
				}
				else if(Request.QueryString["opp"]=="gong")
				{
					Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('修改成功','../proclaim/ProclaimTextList.aspx?ti_id=" + ti_id + "&tm_id=" + tm_id +"');</script>");
					
				}
				else if(Request.QueryString["opp"]=="public")
				{
					Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('修改成功','../proclaim/ProclaimTextList.aspx?ti_id=" + ti_id + "&tm_id=" + tm_id +"&opp=public');</script>");
					
				}
				else
					Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('修改成功','publishList.aspx');</script>");
			}

			else
				Response.Write("<script language=javascript>alert('修改失败！');</script>");
		}
		
		public int update()
		{
			// Returns 0 without saving when no column is selected, or when an admin has picked no
			// department. Otherwise it returns daoweb.Update's count, which success_Click treats
			// as success only when it is 1.
			dto.IN_ID=int.Parse(Request.QueryString["str"].ToString());
			dto.IN_TITLE=txtnmae.Text;
			dto.IN_KEY=txtkey.Text;
			dto.IN_KEYWORDRELATION=rblKey.SelectedValue;
			dto.IN_SHOWTIME=DPdate.Text;
			dto.IN_INPUTTIME=DateTime.Parse(infoTime.Text);
			dto.IN_PUBLISHTIME=DateTime.Parse(Publishtime.Text);
			dto.IN_SOURCE=txtSource.Text;
			if (this.SelectTiele.SelectedValue=="")
			{
				Response.Write("<script language=javascript>alert('请选择所属栏目')</script>");
				return 0;
			}
			dto.TI_ID=int.Parse(this.SelectTiele.SelectedValue);
			dto.TM_ID=txtselect.Text==""?0:int.Parse(this.txtselect.Text);

			dto.IN_SEQUENCE=int.Parse(txtSequence.Text);
			dto.IN_BROWSENUM=int.Parse(txtBorwsenum.Text);
			dto.IN_CONTENT=txtContent.Text;

			if(ViewState["dtid"].ToString()=="1")  //if="1"  账户为管理员
			{
				if(SelectDept.SelectedText==""||SelectDept.SelectedText==null)
				{
					Response.Write("<script language=javascript>alert('请选择部门')</script>");
					return 0;
				}
				dto.IN_PUBLISHDTID=int.Parse(SelectDept.SelectedValue);
			}
			else
				dto.IN_PUBLISHDTID=int.Parse(ViewState["dtid"].ToString());
			
			int cnt = daoweb.Update(dto);
			return cnt;
		}


		//保存附件内容
		public void upload() 
			
		{
			
			// Adds one attachment row per posted file, each tied to the record in "str". The
			// single DTOinfoattach field is reused, with every property reassigned before each
			// Add. IA_PATH receives the current time as text, and IA_CONTENT receives a buffer
			// sized from ContentLength.
			if(MultiFileUpload1.Files.Count>0)
			{
				for (int i=0;i<MultiFileUpload1.Files.Count;i++)
				{
					DTOinfoattach.IN_ID= int.Parse(Request.QueryString["str"].ToString()); 
					DTOinfoattach.IA_FILENAME= new Common.PublicMethod().Split(MultiFileUpload1.Files[i].FileName);
					DTOinfoattach.IA_NAME=MultiFileUpload1.Files[i].CustomName;
					DTOinfoattach.IA_PATH=System.DateTime.Now.ToString();
					//取出文件内容,转化为二进制格式
					Stream mStream=MultiFileUpload1.Files[i].PostedFile.InputStream;
					int length=MultiFileUpload1.Files[i].PostedFile.ContentLength;
					byte[] byteStream=new byte[length];
					mStream.Read(byteStream,0,length);		
					DTOinfoattach.IA_CONTENT = byteStream;
					
					DAOinfoattach.Add(DTOinfoattach) ;
				}
			}


			

		}

		}
}

/*
 * Edits an existing info record, chosen by in_id in the query string, together with its
 * attachments. On first load it fills the attachment repeater and the title, source and saved-date
 * fields. On save, update writes the info row, deletes the ticked attachments and adds any newly
 * uploaded files. It returns 1 or 0, which success_Click turns into a redirect script or an alert.
 * The hidden SHOW_TYPE field carries the record's date across the postback and is parsed back into
 * all three time fields.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin;
using DataAccess;
using Common;


namespace Admin.proclaim
{		
	public class editfujian :ParentPage
	{
		protected System.Web.UI.WebControls.Button success;
		private DataAccess.DAOWeb_TB_InfoAttach DAOinfoattach=new DataAccess.DAOWeb_TB_InfoAttach();
		private DataAccess.DAOWeb_TB_Info daoinfo=new DataAccess.DAOWeb_TB_Info();   //INFO表
		private DataAccess.DAOWeb_TB_InfoAttach daoinfoattach=new DataAccess.DAOWeb_TB_InfoAttach();
		/// <summary>
		/// One attachment object is shared by every new file; each loop pass in update overwrites
		/// its fields before adding it.
		/// </summary>
		private DataCommon.DTOWeb_TB_InfoAttach DTOinfoattach=new DataCommon.DTOWeb_TB_InfoAttach();



		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
		protected System.Web.UI.HtmlControls.HtmlTableCell TD1;
		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtSource;
		protected string SkinPath
		{
			get{ return this.Skin; }
			set{Skin=value;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				GetContentPubattach();
				editbind();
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

		public void editbind()
		{

			string infoid=Request.QueryString["in_id"].ToString();
			DataCommon.DTOWeb_TB_Info infomodel=daoinfo.GetModel(int.Parse(infoid));
			txtTitle.Text=infomodel.IN_TITLE;
			txtSource.Text=infomodel.IN_SOURCE;
			// Only the date part of the input time is kept, so saving sets input and publish times
			// to midnight of that date.
			SHOW_TYPE.Value=infomodel.IN_INPUTTIME.ToShortDateString();

		}

		private void GetContentPubattach()
		{
			// in_id must be present and numeric; the attachments are queried again on every call.
			DataSet DSattach=daoinfoattach.selectIN_ID(System.Convert.ToInt32(Request.QueryString["in_id"].ToString()));

			// When no attachments are found, the repeater is not rebound and keeps whatever items
			// it already had.
			if(DSattach!=null && DSattach.Tables[0].Rows.Count>0)   //如果查询得到了附件，则进行绑定
			{
				// The repeater gets three extra columns: No is a one-based row number, Type is
				// filled below, and Kind is added but left empty here.
				DSattach.Tables[0].Columns.Add("No");
				DSattach.Tables[0].Columns.Add("Type");
				DSattach.Tables[0].Columns.Add("Kind");

				for(int i=0;i<DSattach.Tables[0].Rows.Count;i++)
				{
					DSattach.Tables[0].Rows[i]["No"] = (i+1).ToString();
					string type = DSattach.Tables[0].Rows[i]["IA_FILENAME"].ToString();
					// Type is the last three characters of the file name, for example "report.pdf"
					// gives "pdf"; a name shorter than three characters makes Substring throw.
					DSattach.Tables[0].Rows[i]["Type"] = type.Substring(type.Length-3,3);
				}

				this.rpList.DataSource = DSattach.Tables[0];
				this.rpList.DataBind();
			}
		}


		private void GetAttachmentsToRemove()
		{
			for(int i=0;i<rpList.Items.Count;i++)
			{
				// Each repeater item must contain a "del" checkbox and an "IA_ID" hidden field
				// holding the attachment key.
				CheckBox del = (CheckBox) rpList.Items[i].FindControl("del");
				
				if(del.Checked)
				{
					HtmlInputHidden IDHidden = (HtmlInputHidden) rpList.Items[i].FindControl("IA_ID");
					DAOinfoattach.DeleteIA_ID(Int32.Parse(IDHidden.Value));
				}
			}
			// After the deletes, the repeater is rebound from the database.
			GetContentPubattach();
		}

		private void success_Click(object sender, System.EventArgs e)
		{
			int flag=update();
			if(flag==1)
			{
                if (Request.QueryString["opp"].ToString() == "proc")
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','proclaimlist.aspx');</script>");
                else if (Request.QueryString["opp"].ToString() == "layout")
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','../layout/layoutlist.aspx');</script>");
                else if (Request.QueryString["opp"].ToString() == "public")
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','../PublicService/publicServiceList.aspx');</script>");
			}
			else
				Response.Write("<script language=javascript>alert('修改失败！');</script>");
		}



		
		public int update()                    //往数据库更新数据
		{
			//1往INFO表中更新一行数据
			DataCommon.DTOWeb_TB_Info DTOinfo=new DataCommon.DTOWeb_TB_Info();      
            // in_id selects the row to update, and all three ids must be numeric query values, or
            // int.Parse throws.
            DTOinfo.IN_ID=int.Parse(Request.QueryString["in_id"].ToString());
            DTOinfo.TI_ID=int.Parse(Request.QueryString["ti_id"].ToString());
            DTOinfo.TM_ID=int.Parse(Request.QueryString["tm_id"].ToString());
		    DTOinfo.IN_TITLE=txtTitle.Text;
		    DTOinfo.IN_SOURCE=txtSource.Text;
            // SHOW_TYPE must still hold a date that DateTime.Parse accepts; it fills the input and
            // publish times and is stored as the show time text.
            DTOinfo.IN_INPUTTIME=System.DateTime.Parse(SHOW_TYPE.Value);
            DTOinfo.IN_SHOWTIME=SHOW_TYPE.Value;
            DTOinfo.IN_PUBLISHTIME=System.DateTime.Parse(SHOW_TYPE.Value);

			// Only a result of exactly 1 lets the attachment changes go ahead; any other value
			// returns 0 and leaves the attachments untouched.
			int flag = daoinfo.Update(DTOinfo);      //修改info表中的记录

			
			if(flag==1)
			{
				// Ticked attachments are deleted and the repeater is rebound before the new
				// uploads are added.
				GetAttachmentsToRemove();         //删除

				//2往附件表中插入多行数据
			
				int infoid=int.Parse(Request.QueryString["in_id"].ToString());   //infoid主键
                if (MultiFileUpload1.Files.Count>0) //如果页面中设置了附件
			    {
			        for(int i=0;i<MultiFileUpload1.Files.Count;i++)
			        {
			            DTOinfoattach.IN_ID=infoid;                //设置infoid
			            DTOinfoattach.IA_FILENAME=new PublicMethod().Split(MultiFileUpload1.Files[i].FileName);                   //设置附件名称
			            DTOinfoattach.IA_NAME=MultiFileUpload1.Files[i].CustomName;                                               //设置附件的自定义名称
			            DTOinfoattach.IA_PATH=System.DateTime.Now.ToString();                                      //记录附件的上传时间
                        System.IO.Stream tmpStream=MultiFileUpload1.Files[i].PostedFile.InputStream;     //把附件的内容赋给一个流
                        int tmpFlleLen = MultiFileUpload1.Files[i].PostedFile.ContentLength;            //获得附件的大小
                        byte [] tmpByteArray = new byte[tmpFlleLen];                                    //按附件大小分配缓冲区
                        tmpStream.Read(tmpByteArray,0,tmpFlleLen);                                       //从流中读到二进制数组中	
			            DTOinfoattach.IA_CONTENT=tmpByteArray;
				       
			            try
			            {
					       
			                daoinfoattach.Add(DTOinfoattach);
			            }
			            catch(Exception)
			            {
				            // When one new attachment fails, 0 is returned at once, and the
				            // updated info row, the deletions and any attachments already added
				            // remain.
				            return 0;
			            }
			        }                     //添加到附件表中
			    }
                // With no new files, a successful info update alone counts as success.
                return 1;       
				
      
			}
			else
				return 0;
		}


	}
}

/*
 * Creates an info record from the title and source on the form and the ti_id and tm_id query
 * values, then stores each uploaded file as an attachment row tied to the new record's key. insert
 * returns 1 on success. It returns 0 when the info insert yields no data or an attachment insert
 * throws. success_Click turns that result into a client script that either moves on to a list page
 * chosen by the "opp" query value or shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using Admin;
using Common;


namespace Admin.proclaim
{
	public class Addfujian :ParentPage
	{
		protected System.Web.UI.WebControls.Button success;
	
		private DataAccess.DAOWeb_TB_Info daoinfo=new DataAccess.DAOWeb_TB_Info();  //INFO表
		private DataAccess.DAOWeb_TB_InfoAttach daoinfoattach=new DataAccess.DAOWeb_TB_InfoAttach(); //附件表
		/// <summary>
		/// One attachment object is shared by every file; each loop pass overwrites its fields
		/// before adding it.
		/// </summary>
		private DataCommon.DTOWeb_TB_InfoAttach DTOinfoattach=new DataCommon.DTOWeb_TB_InfoAttach();
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
		protected System.Web.UI.HtmlControls.HtmlTableCell TD1;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtSource;
		protected string SkinPath
		{
			get{ return this.Skin; }
			set{Skin=value;}
		}


		private void Page_Load(object sender, System.EventArgs e)
		{
			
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


		private void success_Click(object sender, System.EventArgs e)
		{
			int flag=insert();
			if(flag==1)
			{
                // Only "proc", "layout" and "public" produce a redirect script; any other opp
                // value writes nothing, and a missing opp makes ToString throw.
                if (Request.QueryString["opp"].ToString() == "proc")
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','proclaimlist.aspx');</script>");
                else if (Request.QueryString["opp"].ToString() == "layout")
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','../layout/layoutlist.aspx');</script>");
                else if (Request.QueryString["opp"].ToString() == "public")
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','../PublicService/publicServiceList.aspx');</script>");
			}
			else
				Response.Write("<script language=javascript>alert('添加失败！');</script>");
		}

		
		
		
		public int insert()                    //往数据库插入数据
		{
			//1往info表中插入一行数据
			DataCommon.DTOWeb_TB_Info DTOinfo=new DataCommon.DTOWeb_TB_Info();      
            DTOinfo.TI_ID=int.Parse(Request.QueryString["ti_id"].ToString());
            DTOinfo.TM_ID=int.Parse(Request.QueryString["tm_id"].ToString());
            DTOinfo.IN_TITLE=txtTitle.Text;
            DTOinfo.IN_SOURCE=txtSource.Text;
            // Input, show and publish times all take the current moment, and the show time is
            // stored as a short date string.
            DTOinfo.IN_INPUTTIME=System.DateTime.Now;
            DTOinfo.IN_SHOWTIME=System.DateTime.Now.ToShortDateString();
            DTOinfo.IN_PUBLISHTIME=System.DateTime.Now;



			//插入之后返回记录值－－－主键
			System.Data.DataSet DS=daoinfo.Add(DTOinfo);

			
			
			//2往附件表中插入多行数据

			if(PublicMethod.isDSExists(DS))      //获得info表中插入记录的主键值成功
			{
                // The new info key is taken from the first cell of the first row returned by Add.
                int rs = int.Parse(DS.Tables[0].Rows[0][0].ToString());
			    int inid = rs;                     //记录插入Info后的主键值
                if (MultiFileUpload1.Files.Count>0) //如果页面上设置了附件
			    {
			       for(int i=0;i<MultiFileUpload1.Files.Count;i++)
				    {
				        DTOinfoattach.IN_ID=inid;                                                 //设置附件表的infoid
				        DTOinfoattach.IA_FILENAME=new PublicMethod().Split(MultiFileUpload1.Files[i].FileName);                 //设置附件表的附件名称
				        DTOinfoattach.IA_NAME=MultiFileUpload1.Files[i].CustomName;                                             //设置附件的自定义名称
				        // IA_PATH holds the upload time as text, not a file path.
				        DTOinfoattach.IA_PATH=System.DateTime.Now.ToString();                                      //记录附件的上传时间
				        System.IO.Stream tmpStream=MultiFileUpload1.Files[i].PostedFile.InputStream;     //把附件的内容赋给一个流
                        int tmpFlleLen = MultiFileUpload1.Files[i].PostedFile.ContentLength;            //获得附件的大小
                        // The buffer is sized from ContentLength, so a zero-length upload stores
                        // an empty array, and each file is held whole in memory before it is
                        // saved.
                        byte [] tmpByteArray = new byte[tmpFlleLen];                                    //按附件大小分配缓冲区
                        tmpStream.Read(tmpByteArray,0,tmpFlleLen);                                       //从流中读到二进制数组中	
					    DTOinfoattach.IA_CONTENT=tmpByteArray;                                                   //设置附件表中的文件内容

					    try
					    {
					        daoinfoattach.Add(DTOinfoattach);                                                     //添加到附件中
					    }
					    catch(Exception)
					    {
						    // When one attachment fails, 0 is returned at once, and the info row
						    // and any attachments already added remain.
						    return 0;
					    }
				    }
			    }
                // With no uploaded files, the info record alone counts as success.
                return 1;
                
			}
			else
				return 0;

		}
	}
}

/*
 * Imports a tab-separated text upload into a table through one data access object, adding only
 * rows that are new and marked with the completion status. The button click reads the posted
 * stream line by line and skips the first line. For each later line it looks up the first column,
 * and it inserts a record built from fixed column positions when no row with that id exists and
 * column 24 holds the status text. Any exception stops the import and shows a failure alert
 * instead of the success message.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using Beyondbit.CService.WebControls;
using DataCommon;

namespace Admin.admin.dataImport_lhj
{
	/// <summary>
	/// DataImport_lhj 的摘要说明。
	/// </summary>
	public class DataImport_lhj : ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlInputFile fileUploadFile;
		protected System.Web.UI.WebControls.Button success;
	
		protected string SkinPath
		{
			get { return Skin;}
			set { Skin=value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void success_Click(object sender, System.EventArgs e)
		{
			//定义字符串变量strPath 为空
			string strPath = "";

			// 检查上传文件是否为空，如果为空，则显示请选择要上传的文件
			if(fileUploadFile.Value=="")	
				this.Page.RegisterStartupScript("","<script>alert('请选择要上传的文件！');</script>");   
			else
			{	
				// A failure on any line jumps to the catch. This method does not remove the lines
				// already inserted before it, yet the alert still reports the import as failed.
				try
				{
					// One DTO is reused for every inserted line; each field set below is
					// overwritten before each insert.
					DataCommon.LhjModel.DTO_LHJ_VirescenceEaa dto = new DataCommon.LhjModel.DTO_LHJ_VirescenceEaa();
					DataAccess.DAO_LHJ_VirescenceEaa dao = new DataAccess.DAO_LHJ_VirescenceEaa();

					//定义变量strPath为问价的路径
					strPath = fileUploadFile.Value;

					StreamReader objReader;    
					
					// Encoding.Default decodes with the server's ANSI code page, so the upload
					// must use that encoding for the status comparison and the stored text to
					// match.
					objReader = new StreamReader(fileUploadFile.PostedFile.InputStream,System.Text.Encoding.Default);   

					string DataLine=string.Empty; 

					//记录数据的行数	
					int flag = 0;

					string strWhole_ID="";

					string strBusinessFlag="";

					DataSet ds;

					int whole_ID;

					// Each line is split on tabs and read by position: column 0 is the id, 24 the
					// status, and 1 and 15 dates parsed with Convert.ToDateTime. A new line with
					// fewer than 25 columns or a bad date throws and ends the import.
					string strSpplitBy = "\t";
		
				
					while((DataLine = objReader.ReadLine()) != null)
					{		

						//判断flag是否等于0，如果等于0，则结束本次循环，重新执行循环，相当于跳过第一行数据。	
						if(flag==0)
						{
							// flag only serves to skip the first line, which is treated as a
							// header.
							flag++;
							continue;	
						}

						//取出整体事项编号这个字段的值，并保存起来
						strWhole_ID = DataLine.Split(strSpplitBy.ToCharArray())[0];

						//根据整体事项编号，取出对应的数据插入到数据库中
						ds = dao.GetLHJ_VirescenceEaaBynetAcceptId(strWhole_ID);

						//根据整体事项编号去数据库里面取出对应的数据集，若数据集中的数据行数等于0
						if(ds.Tables[0].Rows.Count==0)
						{
							//把整体事项编号对应的状态取出来，判断其是否等于办理完成
							strBusinessFlag = DataLine.Split(strSpplitBy.ToCharArray())[24];

							//判断strBusinessFlag是否等于 办理完成
							if(strBusinessFlag=="办理完成")
							{													
								//把网上受理编号赋给dto模型绑定者的属性
								dto.NetAcceptId = DataLine.Split(strSpplitBy.ToCharArray())[0];						

								//把经办人民赋给dto模型绑定者的属性
								dto.AcceptMan = DataLine.Split(strSpplitBy.ToCharArray())[14];
							
								//把核准文号赋给dto模型绑定者的属性
								dto.FiatNumber = DataLine.Split(strSpplitBy.ToCharArray())[13];

								//把决定文件的内容赋给dto模型绑定者的属性
								dto.RestoreContent = DataLine.Split(strSpplitBy.ToCharArray())[16];

								//把单位赋给dto模型绑定者的属性
								dto.Unit = DataLine.Split(strSpplitBy.ToCharArray())[2];

								//把联系人赋给dto模型绑定者的属性
								dto.LinkMan = DataLine.Split(strSpplitBy.ToCharArray())[3];

								//把联系电话赋给dto模型绑定者的属性
								dto.Tel = DataLine.Split(strSpplitBy.ToCharArray())[4];

								//把项目名称赋给dto模型绑定者的属性
								dto.Title = DataLine.Split(strSpplitBy.ToCharArray())[7];

								//把业务状态赋给dto模型绑定者的属性
								dto.BusinessFlag = DataLine.Split(strSpplitBy.ToCharArray())[24];

								//把受理时间赋给dto模型绑定者的属性
								dto.AcceptDate = Convert.ToDateTime(DataLine.Split(strSpplitBy.ToCharArray())[15]);

								//把受理时间赋给dto模型绑定者的属性
								dto.AcceptTime = Convert.ToDateTime(DataLine.Split(strSpplitBy.ToCharArray())[1]);

								//把事项名称赋给dto模型绑定者的属性
								dto.ProjName = DataLine.Split(strSpplitBy.ToCharArray())[7];

								//把证照地址赋给dto模型绑定者的属性
								dto.Address = DataLine.Split(strSpplitBy.ToCharArray())[5];

								//把经办人地址赋给dto模型绑定者的属性
								dto.ProceedingAddress = DataLine.Split(strSpplitBy.ToCharArray())[17];

								//把第11列的值赋给dto模型绑定者的属性
								dto.Proceeding = DataLine.Split(strSpplitBy.ToCharArray())[11];

								//把第8列的值赋给dto模型绑定者的属性
								dto.Excuse = DataLine.Split(strSpplitBy.ToCharArray())[8];

								//执行添加操作									
								whole_ID = dao.InsertLHJ_VirescenceEaa(dto);									
							}					
						}
					}

					//输出导入成功之后的提示信息				
					this.Page.RegisterStartupScript("","<script>alert('导入成功！');</script>");    
				}
				catch(Exception)
				{
					//输出导入失败之后的提示信息
					this.Page.RegisterStartupScript("","<script>alert('导入失败！');</script>");
				}
			}
		}
	}
}

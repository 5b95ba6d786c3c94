/*
 * Builds an XML feed of published items for a date range and writes it to disk. WriteXmlToFile
 * picks the file name and folder from the range fields. GetXmlStr supplies the document text: it
 * queries four data sets through DAOWeb_TB_INFOXML and turns each row into an item element. The
 * file is saved GB2312-encoded. When a specific TrueDate was asked for, the outcome of the write
 * is then recorded in the database as a success or failure row for that date.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using DataAccess;
using DataCommon;
using DataCommon.SearchModel;

namespace WebUI.Common
{
	public class CreateXmlFile
	{
		public CreateXmlFile()
		{
		}
		/// <summary>
		/// Returns true when the file was written, and otherwise lets the exception out. Folder
		/// paths come from the DirectoryPath and DirectoryPathFromQuery app settings and are joined
		/// to the file name with no separator added, so each setting must end with one.
		/// </summary>
		public static bool WriteXmlToFile(DataCommon.SearchModel.DateRange dt)
		{
			// flag marks a TrueDate request, and only such a request writes the result row in
			// finally.
			bool reTrue=false;
			bool flag=false;
			//这个用于存储零时生成文件的路径
			string DirectoryPath = System.Configuration.ConfigurationSettings.AppSettings["DirectoryPath"];
			//这个用于查询时间段生成文件的路径
			string DirectoryPathFromQuery= System.Configuration.ConfigurationSettings.AppSettings["DirectoryPathFromQuery"];
			// Backslashes become forward slashes, so a setting written in either style gives one
			// style of path.
			DirectoryPath=DirectoryPath.Replace("\\","/");
			DirectoryPathFromQuery=DirectoryPathFromQuery.Replace("\\","/");
			// The XML is built before the try, so a failed query here leaves without any result
			// row being recorded.
			string xmlData=GetXmlStr(dt);
			string filestr="gsci";
			string nowstr=filestr+"";
			string savexmlFilePath="";
			if(!Directory.Exists(DirectoryPath))
				Directory.CreateDirectory(DirectoryPath);
			if(!Directory.Exists(DirectoryPathFromQuery))//目录不存在
				Directory.CreateDirectory(DirectoryPathFromQuery);            
			StreamWriter xmlFile=null;
			// The name checks run in order and each later match overwrites nowstr. With both
			// TrueDate and EndDate set, the name follows EndDate, while the folder is still
			// DirectoryPath because that choice looks only at TrueDate. A TrueDate of form
			// yyyy-MM-dd gives gsciyyyyMMdd.xml.
			if(dt.TrueDate!="")
			{
				flag=true;
				nowstr=filestr+replace(dt.TrueDate)+".xml";
			}

			// A begin date with no end date names the file after today, not after the begin date.
			if(dt.BeginDate!="" && dt.EndDate=="")
				nowstr = filestr+replace(System.DateTime.Now.ToString("yyyy-MM-dd"))+".xml";
			if(dt.EndDate!="" && dt.BeginDate=="")
				nowstr = filestr+replace(dt.EndDate)+".xml";			
			if(dt.BeginDate!="" && dt.EndDate!="")
				nowstr = filestr+replace(dt.EndDate)+".xml";
			// With every field empty the name also uses today's date.
			if(dt.BeginDate=="" && dt.EndDate=="" && dt.TrueDate=="")
				nowstr = filestr+replace(System.DateTime.Now.ToString("yyyy-MM-dd"))+".xml";
			if(dt.TrueDate!="")
				savexmlFilePath = DirectoryPath+nowstr;
			else if(dt.TrueDate=="")
				savexmlFilePath = DirectoryPathFromQuery+nowstr;
			else
				return reTrue;
			DAOWeb_TB_INFOXML dao_xml;
			DTOWeb_TB_INFOXML dto_xml;
			try
			{
				// append is false, so a file with the same name is replaced, and the encoding
				// matches the declaration GetXmlStr writes.
				xmlFile = new StreamWriter(savexmlFilePath, false, Encoding.GetEncoding("GB2312"));  
				xmlFile.Write(xmlData);
				reTrue=true;
			} 
			catch(Exception e) 
			{
				reTrue=false;
				throw e;
			}
			finally
			{
				if(xmlFile!=null)
					xmlFile.Close();
				// Runs whether the write succeeded or threw. IX_RESULT is 0 for a written file and
				// 1 otherwise, and an existing row for the date is updated rather than a second
				// one inserted.
				if(flag)
				{
					dao_xml=new DAOWeb_TB_INFOXML();
					dto_xml=new DTOWeb_TB_INFOXML();
					dto_xml.IX_DATE=dt.TrueDate;
					dto_xml.IX_RESULT=reTrue?"0":"1";
					if(dao_xml.ExistsTB_INFOXML(dto_xml))
						dao_xml.UpdateTB_INFOXML(dto_xml);
					else
						dao_xml.insertTB_INFOXML(dto_xml);				
				}
			}
			return reTrue;
		}

		/// <summary>
		/// Strips hyphens, so a yyyy-MM-dd date becomes the yyyyMMdd part of a file name.
		/// </summary>
		private static string replace(string temp)
		{
			temp=temp.Replace("-","");
			return temp;
		}
		/// <summary>
		/// Returns the whole document as one string: a fixed header and site block, one item per
		/// row of the first table of each of the four sets in this order, then closing tags. Titles
		/// sit in CDATA and need no escaping. Link text is not escaped, so ampersands in query
		/// strings are written as &amp;amp; by hand.
		/// </summary>
		private static string GetXmlStr(DataCommon.SearchModel.DateRange dt)
		{
			DAOWeb_TB_INFOXML dao=new DAOWeb_TB_INFOXML();
			DataSet ds_content=dao.GetXmlContentFromTb_contentAndtb_subject(dt);
			DataSet ds_proc=dao.GetXmlContentFromTB_PROCEEDING(dt);
			DataSet ds_view=dao.GetXmlContentFromviewtitle(dt);
			DataSet ds_bmdt=dao.GetBMDTXmlDs(dt);			
			StringBuilder sb=new StringBuilder();
			sb.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
			sb.Append("\n");
			sb.Append("<gsci version=\"0.9\">");
			sb.Append("\n");
			sb.Append(@"<subsite>");
			sb.Append("\n");
			sb.Append("<title>示例城区</title>");
			sb.Append("\n");
			sb.Append("<link>http://www.district.example</link>");
			sb.Append("\n");
			sb.Append("<copyright>示例区人民政府版权所有</copyright>");
			sb.Append("\n");
			sb.Append("<subsite>示例区</subsite>");
			sb.Append("\n");
			sb.Append("<location>2</location>");
			sb.Append("\n");
			if(ds_content.Tables[0].Rows.Count!=0 && ds_content!=null)
			{
				for(int i=0; i<ds_content.Tables[0].Rows.Count;i++)
				{
					sb.Append("<item>");	
					sb.Append("\n");
					sb.Append("<title><![CDATA[");
					sb.Append(ds_content.Tables[0].Rows[i]["ct_title"].ToString());
					sb.Append("]]></title>");
					sb.Append("\n");
					sb.Append("<link>");	
					StringBuilder inStr=new StringBuilder();
					inStr.Append("http://www.district.example/website2007");
					inStr.Append(ds_content.Tables[0].Rows[i]["htmlfilepath"].ToString());
					inStr.Append(ds_content.Tables[0].Rows[i]["htmlfilename"].ToString());	
					sb.Append(inStr.ToString());
					sb.Append("</link>");				
					sb.Append("\n");
					sb.Append("<pubDate>");
					// Without a TrueDate every content item is stamped with the current time; only
					// TrueDate runs use ct_create_time.
					if(dt.TrueDate=="")
						sb.Append(System.DateTime.Now.ToString());
					else
						sb.Append(ds_content.Tables[0].Rows[i]["ct_create_time"].ToString());			
					sb.Append("</pubDate>");
					sb.Append("\n");
					sb.Append("<status>");	
					sb.Append("0");
					sb.Append("</status>");
					sb.Append("\n");
					sb.Append("</item>");
					sb.Append("\n");
				}
			}

			if(ds_proc.Tables[0].Rows.Count!=0 && ds_content!=null)
			{
				for(int i=0; i<ds_proc.Tables[0].Rows.Count;i++)
				{
					sb.Append("<item>");	
					sb.Append("\n");
					sb.Append("<title><![CDATA[");
					sb.Append(" ["+ds_proc.Tables[0].Rows[i]["PR_PROKIND"].ToString()+"] ");
					sb.Append(ds_proc.Tables[0].Rows[i]["pr_name"].ToString());
					sb.Append(" ("+ds_proc.Tables[0].Rows[i]["dt_name"].ToString()+") ");
					sb.Append("]]></title>");
					sb.Append("\n");
					sb.Append("<link>");	
					StringBuilder inStr=new StringBuilder();
					inStr.Append("http://www.district.example/website2007/service/ProcDetail.aspx?pr_id=");
					inStr.Append(ds_proc.Tables[0].Rows[i]["pr_id"].ToString());
					sb.Append(inStr.ToString());
					sb.Append("</link>");				
					sb.Append("\n");
					sb.Append("<pubDate>");
					sb.Append(ds_proc.Tables[0].Rows[i]["pr_time"].ToString());
					sb.Append("</pubDate>");
					sb.Append("\n");
					sb.Append("<status>");	
					sb.Append("0");
					sb.Append("</status>");
					sb.Append("\n");
					sb.Append("</item>");
					sb.Append("\n");
				}
			}

			if(ds_view.Tables[0].Rows.Count!=0 && ds_content!=null)
			{
				for(int i=0; i<ds_view.Tables[0].Rows.Count;i++)
				{
					sb.Append("<item>");	
					sb.Append("\n");
					sb.Append("<title><![CDATA[");
					sb.Append(" ["+ds_view.Tables[0].Rows[i]["ti_uppername"].ToString()+"] ");
					sb.Append(ds_view.Tables[0].Rows[i]["TI_NAME"].ToString());
					sb.Append(" ");
					sb.Append("]]></title>");
					sb.Append("\n");
					sb.Append("<link>");	
					StringBuilder inStr=new StringBuilder();
					inStr.Append("http://www.district.example/website2007/infoopen/");
					string temp=ds_view.Tables[0].Rows[i]["tm_id"].ToString();
					string pagefrom=string.Empty;
					// tm_id 1, 2 and 3 pick the Plan, Proceed and Server pages and matching
					// pageurl values. Any other value appends no page name and leaves pageurl
					// empty.
					switch(temp)
					{
						case "1":
							inStr.Append("InfoPlanContent.aspx?ti_id=");
							pagefrom="Plan";
							break;
						case "2":
							inStr.Append("InfoProceedContent.aspx?ti_id=");
							pagefrom="Proceed";
							break;
						case "3":
							inStr.Append("InfoServerContent.aspx?ti_id=");
							pagefrom="Server";
							break;
						default:
							break;
					}				
					inStr.Append(ds_view.Tables[0].Rows[i]["ti_id"].ToString());
					inStr.Append("&amp;up_id=");
					inStr.Append(ds_view.Tables[0].Rows[i]["upperid"].ToString());
					inStr.Append("&amp;pageurl=");
					inStr.Append(pagefrom);
					sb.Append(inStr.ToString());
					sb.Append("</link>");				
					sb.Append("\n");
					sb.Append("<pubDate>");
					sb.Append(ds_view.Tables[0].Rows[i]["TI_CREATETIME"].ToString());
					sb.Append("</pubDate>");
					sb.Append("\n");
					sb.Append("<status>");	
					sb.Append("0");
					sb.Append("</status>");
					sb.Append("\n");
					sb.Append("</item>");
					sb.Append("\n");
				}

			}
			if(ds_bmdt.Tables[0].Rows.Count!=0 && ds_content!=null)
			{
				for(int i=0; i<ds_bmdt.Tables[0].Rows.Count;i++)
				{
					sb.Append("<item>");	
					sb.Append("\n");
					sb.Append("<title><![CDATA[");
					sb.Append(" ["+ds_bmdt.Tables[0].Rows[i]["title"].ToString()+"] ");
					sb.Append("("+ds_bmdt.Tables[0].Rows[i]["publishdeptname"].ToString()+")");					
					sb.Append("]]></title>");
					sb.Append("\n");
					sb.Append("<link>");	
					StringBuilder inStr=new StringBuilder();
					inStr.Append("http://www.district.example/website2007/govopen/content.aspx?ct_id=");
					inStr.Append(ds_bmdt.Tables[0].Rows[i]["contentid"].ToString());
					inStr.Append("&amp;sj_dir=");					
					inStr.Append(ds_bmdt.Tables[0].Rows[i]["code"].ToString());
					sb.Append(inStr.ToString());
					sb.Append("</link>");				
					sb.Append("\n");
					sb.Append("<pubDate>");
					sb.Append(ds_bmdt.Tables[0].Rows[i]["createtime"].ToString());
					sb.Append("</pubDate>");
					sb.Append("\n");
					sb.Append("<status>");	
					sb.Append("0");
					sb.Append("</status>");
					sb.Append("\n");
					sb.Append("</item>");
					sb.Append("\n");
				}
			}	
			// Closes the outer subsite element; the inner subsite element written earlier holds
			// only text.
			sb.Append("</subsite>");
			sb.Append("\n");
			sb.Append("</gsci>");
			return sb.ToString();
		}
	}
}

/*
 * Maintains a Lucene full-text index in the directory named by the ContentIndexDir setting.
 * CreateAnIndex adds one document. deleteIndexById removes documents by their untokenized
 * INDEX_ID. updateIndex runs the two in that order. Indexing rebuilds entries in bulk from
 * database rows. Each operation opens its own IndexWriter or IndexReader, closes it in a finally
 * block, and logs results and failures to the IndexLogPath file.
 */
using System;
using System.Configuration;
using System.Text;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;
using Common;

//full text search
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using DataCommon;
using DataAccess;

namespace Admin.admin.IndexManager
{
	using Document = Lucene.Net.Documents.Document;
	/// <summary>
	/// 全文索引管理。
	/// </summary>
	public class IndexManager
	{
		public IndexManager()
		{
		}

		/// <summary>
		/// Lets callers choose between opening an existing index and creating a new one.
		/// </summary>
		private bool indexExist()
		{
			return IndexReader.IndexExists(search_contentIndexDir);
		}

		/// <summary>
		/// Returns 1 after the document is added and 0 when an exception has been caught and
		/// logged.
		/// </summary>
		public int CreateAnIndex(DTOWeb_IndexModel modelindex) 
		{
			int iResult=0;

			IndexWriter writer=null;
			try 
			{	
				DateTime mBeginTime = System.DateTime.Now;

				//创建索引对象
				if (indexExist()) 
				{
					// The last argument false appends to the existing index; true (below) creates
					// it when no index exists yet.
					writer = new IndexWriter(search_contentIndexDir, 
						new StandardAnalyzer (), false);
				}
				else 
				{						
					writer = new IndexWriter(search_contentIndexDir, 
						new StandardAnalyzer (), true);
				}	

				writer.SetUseCompoundFile(true);

				//索引文档对象
				Document doc=new Document();
				// INDEX_ID is stored untokenized so the exact Term lookup in deleteIndexById
				// matches it. Title and content are tokenized by StandardAnalyzer for searching.
				doc.Add(new Field("INDEX_ID",modelindex.INDEX_ID,Field.Store.YES,Field.Index.UN_TOKENIZED));
				doc.Add(new Field("INDEX_TITLE",modelindex.INDEX_TITLE,Field.Store.YES,Field.Index.TOKENIZED));
				doc.Add(new Field("INDEX_CONTENT",ParseHtml(modelindex.INDEX_CONTENT),Field.Store.YES,Field.Index.TOKENIZED));
				doc.Add(new Field("INDEX_CREATETIME",modelindex.INDEX_CREATETIME,Field.Store.YES,Field.Index.UN_TOKENIZED));

				writer.AddDocument(doc);

				DateTime mEndTime = System.DateTime.Now;
				//计算建立索引所用时间									
				TimeSpan mTimeSpan = mEndTime.Subtract(mBeginTime);					
				StringBuilder contentTimeUsed=new StringBuilder(); 
				contentTimeUsed.Append(mTimeSpan.Seconds.ToString()+"秒");

				PublicMethod.WriteLog("ID ："+modelindex.INDEX_ID+" 索引创建成功。共用时间："+contentTimeUsed.ToString(),logPath);
											
				iResult=1;
			}
			catch(Exception ex) 
			{		
				PublicMethod.WriteLog("创建ID:"+modelindex.INDEX_ID+" 索引异常:"+ex.Message,logPath);
				iResult=0;
			}
			finally 
			{
				if(writer!=null)
					writer.Close();
			}

			return iResult;
		}

		/// <summary>
		/// Returns 0 when no index exists or the delete succeeds, and 1 when an exception is
		/// logged.
		/// </summary>
		public int deleteIndexById(string index_id)
		{
			if(!indexExist())
				return 0;

			int iResult=0;
			Term term =new Term("INDEX_ID",index_id);
			IndexReader reader=null;
			try 
			{
				// Deleting through an IndexReader takes the directory's write lock, so it cannot
				// overlap an open IndexWriter on the same index.
				reader =IndexReader.Open(search_contentIndexDir);
				reader.DeleteDocuments(term);							
			}
			catch(Exception ex) 
			{	
				PublicMethod.WriteLog("删除ID:"+index_id+" 索引异常:"+ex.Message,logPath);
				iResult=1;
			}
			finally
			{
				if(reader!=null)
					reader.Close();
			}
		
			return iResult;
		}

		public int updateIndex(DTOWeb_IndexModel modelindex) 
		{
			int iResult=0;
		
			try 
			{
				// The delete result is ignored; the return value comes only from CreateAnIndex.
				this.deleteIndexById(modelindex.INDEX_ID);
				iResult=this.CreateAnIndex(modelindex);						
			}
			catch(Exception ex) 
			{	
				iResult=0;
				PublicMethod.WriteLog("更新ID:"+modelindex.INDEX_ID+"  索引异常:"+ex.Message,logPath);
			}		

			return iResult;		
		}


		/// <summary>
		/// 索引文件路径
		/// </summary>
		private string search_contentIndexDir 
		{ 
			get
			{
				return System.Configuration.ConfigurationSettings.AppSettings["ContentIndexDir"];
			}
		}

		/// <summary>
		/// 索引日志文件路径
		/// </summary>
		private string logPath
		{
			get
			{
				return ConfigurationSettings.AppSettings["IndexLogPath"];
			}
		}

		/// <summary>
		/// 解析HTML
		/// </summary>
		private string ParseHtml(string html) 
		{		
			// Strips anything between < and > and turns &nbsp; into a space; other entities stay.
			// For example, "<p>a&nbsp;b</p>" becomes "a b". Null and empty input are returned
			// unchanged.
			if (html != null && html != "") 
			{				
				html = Regex.Replace(html, "<[^>]*>", "");											
				html=html.Replace("&nbsp;"," ");
			}
			return html;
		}

		/// <summary>
		/// 创建信息栈
		/// </summary>
		private DataSet CreatDs(string dt)
		{
			DAOWeb_IndexManager dao = new DAOWeb_IndexManager();				
			DataSet dsIndex=dao.IndexContentDS(dt);

			return  dsIndex;
		}


		public void Indexing() 
		{
			IndexWriter writer=null;
			try 
			{		
				string strStartTime=System.String.Empty;
				// If ISALL is "true", an empty start string is passed; any other value passes a
				// fixed start date to the query. A missing setting throws here and is logged by
				// the catch.
				string strIsAll=System.Configuration.ConfigurationSettings.AppSettings["ISALL"];
				if(strIsAll.ToLower()!="true") 
				{
					strStartTime="2003-11-08";
				}

				//创建信息栈
				DataSet dsIndex=CreatDs(strStartTime);

				if(Common.PublicMethod.isDSExists(dsIndex)) 
				{
					DateTime mBeginTime = System.DateTime.Now;

					//创建索引对象
					if (indexExist()) 
					{
						// Existing documents for these row IDs are removed first to avoid
						// duplicates, and before the writer opens, because both need the write
						// lock.
						foreach(DataRow row in dsIndex.Tables[0].Rows)
							deleteIndexById(row["ID"].ToString());
						writer = new IndexWriter(search_contentIndexDir, 
							new StandardAnalyzer (), false);
					}
					else 
					{						
						writer = new IndexWriter(search_contentIndexDir, 
							new StandardAnalyzer (), true);						
					}	

					//编制索引
					SearchContentIndex(writer,dsIndex);
				
					// The count is read before Optimize merges the segments.
					int intDocSize=writer.DocCount();

					writer.SetUseCompoundFile(true);
					writer.Optimize();

					DateTime mEndTime = System.DateTime.Now;
					//计算建立索引所用时间									
					TimeSpan mTimeSpan = mEndTime.Subtract(mBeginTime);					
					StringBuilder contentTimeUsed=new StringBuilder(); 
					contentTimeUsed.Append(mTimeSpan.Minutes.ToString()+"分钟");
					contentTimeUsed.Append(mTimeSpan.Seconds.ToString()+"秒");

				
					PublicMethod.WriteLog("结束建立索引.共创建了"+intDocSize.ToString()+"共用时间："+contentTimeUsed.ToString(),logPath);
				}
				else 
				{
					PublicMethod.WriteLog(strStartTime+" 无数据，索引未创建",logPath);
				}
			}
			catch(Exception ex)
			{	
				PublicMethod.WriteLog("定时建立索引异常:"+ex.Message,logPath);
			}
			finally 
			{
				if(writer!=null)
					writer.Close();
			}
		}

		/// <summary>
		/// 分词建立索引
		/// </summary>
		private void SearchContentIndex(IndexWriter writer,DataSet ds) 
		{
			Document doc;

			// Each row is added in its own try, so a failing row is logged and skipped while the
			// rest are still indexed.
			foreach(DataRow row in ds.Tables[0].Rows) 
			{
				try 
				{
					doc=new Document();
					doc.Add(new Field("INDEX_ID",row["ID"].ToString(),Field.Store.YES,Field.Index.UN_TOKENIZED));
					doc.Add(new Field("INDEX_TITLE",row["title"].ToString(),Field.Store.YES,Field.Index.TOKENIZED));
					doc.Add(new Field("INDEX_CONTENT",ParseHtml(row["content"].ToString()),Field.Store.YES,Field.Index.TOKENIZED));
					doc.Add(new Field("INDEX_CREATETIME",row["createtime"].ToString(),Field.Store.YES,Field.Index.UN_TOKENIZED));
					writer.AddDocument(doc);					
				}
				catch(Exception ex) 
				{
					PublicMethod.WriteLog("id="+row["id"].ToString()+" 索引异常! error="+ex.Message,logPath);	
					continue;
				}				
			}
		}
	}
}

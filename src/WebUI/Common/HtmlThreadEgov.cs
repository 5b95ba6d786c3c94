/*
 * Builds static HTML pages for a comma-separated list of subjects, limited to a date range and a
 * sort-number range. CreateHtmlByThread runs Exec. For each subject ID, Exec queries content,
 * builds the content pages when the query returns more than one table, and then rebuilds that
 * subject's index page. An optional ProcessEntity shared with the caller receives the subject in
 * progress and a finish state. Failures are appended to a log before being rethrown.
 */
using System;
using System.Data;
using System.IO;
using Common.HtmlGenerate;
using Common.HtmlGenerate.Entity;
using DataAccess;
namespace WebUI.Common
{
	public class HtmlThreadEgov
	{
		
		/// <summary>
		/// Comma-separated subject IDs. Entry i pairs with entry i of m_subjectNames, which is read
		/// only when m_processEntity is set.
		/// </summary>
		private string m_subjectIDs;
        private global::Common.HtmlGenerate.Entity.ProcessEntity m_processEntity;
        //开始时间

        private string m_startDate = "";
        //结束时间

        private string m_endDate = "";
        //开始排序号

        private string m_startID = "";
        //结束排序号

        private string m_endID = "";
        private string m_subjectNames = "";		
		private DataAccess.DAOWeb_Content contentDAO = new DAOWeb_Content();
        DataAccess.DAOWeb_Subject subjectDAO = new DAOWeb_Subject();
		/// <summary>
		/// 构造函数的扩展

		/// </summary>
		/// 
		public HtmlThreadEgov()
		{
		}


		public HtmlThreadEgov(string p_subjectIDs, string p_subjectNames, string p_startDate, string p_endDate, string p_startID, string p_endID) 
		{
			
			m_subjectIDs = p_subjectIDs;
			m_subjectNames = p_subjectNames;
			
			m_startDate = p_startDate;
			m_endDate = p_endDate;
			m_startID = p_startID;
			m_endID = p_endID;
			
		}


		public HtmlThreadEgov(string p_subjectIDs, string p_subjectNames, string p_startDate, string p_endDate, string p_startID, string p_endID, global::Common.HtmlGenerate.Entity.ProcessEntity p_processEntity)
		{
			
			m_subjectIDs = p_subjectIDs;
			m_subjectNames = p_subjectNames;
			
			m_startDate = p_startDate;
			m_endDate = p_endDate;
			m_startID = p_startID;
			m_endID = p_endID;
			
			m_processEntity = p_processEntity;
			
		}
		/// <summary>
		/// Looks up the subject's code from its ID and rebuilds that subject's index page from the
		/// code.
		/// </summary>
		private void CreateNdexHtml(string subjectID)
		{
			
			string subjectcode =subjectDAO.GetCodeById(subjectID);
			global::Common.HtmlGenerate.CreateNdexHtml.ConvertToHtmlByCodeEgov(subjectcode);
			

			
		}
       private void Exec()

        {
			string[] arraySubjectIds = m_subjectIDs.Split(',');
			string[] arraySubjectNames = m_subjectNames.Split(',');
			// An empty ID string splits into one empty entry, so this check skips the loop, yet
			// FinishState is still set below.
			if(arraySubjectIds.Length > 0 && arraySubjectIds[0] != "" )
			{
				
			
				for(int i=0;i < arraySubjectIds.Length;i++)
				{
                    if (m_processEntity != null)
                        m_processEntity.CurrentSubjectCode = arraySubjectNames[i];
                    //个别专栏输出

					DataSet ds = contentDAO.SearchCreateHtml(arraySubjectIds[i],m_startDate, m_endDate, m_startID, m_endID);
					// Content files are built only when the query yields more than one table. The
					// index page is rebuilt in either case.
					if(ds.Tables.Count > 1)
					{

                        HtmlGenerate generate = new HtmlGenerate(ds, m_processEntity);

                        
                        generate.CreateHtmlFileEgov();


					}
					CreateNdexHtml(arraySubjectIds[i]);
					

				

				}
			}

			// Reached only when Exec finishes without an exception, so a failed run never reports
			// Finish.
			if (m_processEntity != null)
				m_processEntity.FinishState = "Finish";
             

           
        }


        /// <summary>
        /// 生成html文件
        /// </summary>
        public void CreateHtmlByThread()
        {
            try
            {
				Exec();
            }
			catch(Exception oe)
			{
                // Appends the message and current time to the configured log when logging is on,
                // then passes the exception to the caller.
                CreateHtmlEntity entity = new CreateHtmlEntity();
                if (entity.IsWriteLog)
                {
                    using (StreamWriter sw = new StreamWriter(entity.LogPath, true))
                    {

                        sw.WriteLine("---------------");
                        sw.WriteLine(oe.Message + "Time:" + DateTime.Now.ToString());
                        sw.Close();

                    }
                }
                throw oe; 
				
			}

            
        }
	}
}

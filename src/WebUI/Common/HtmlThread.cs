/*
 * Regenerates static HTML pages for a list of subjects or for a date range. The constructors store
 * comma-separated subject ids and names plus date and id bounds. CreateHtmlByThread runs Exec,
 * which queries content for each subject and hands each data set to HtmlGenerate. It then rebuilds
 * that subject's index page and config script. An optional ProcessEntity receives the current
 * subject name and a finish state.
 */
using System;
using System.Data;
using DataAccess;
using Common.HtmlGenerate;
using Common.HtmlGenerate.Entity;

namespace WebUI.Common
{
    public class HtmlThread
    {
        string m_subjectIDs;
        string m_startDate = "";
        string m_endDate = "";
        string m_startID = "";
        string m_endID = "";
        string m_subjectNames = "";
        ProcessEntity m_processEntity;
        DAOWeb_Content contentDAO = new DAOWeb_Content();
        DAOWeb_Subject subjectDAO = new DAOWeb_Subject();

        public HtmlThread()
        { 
        }

        public HtmlThread(string p_subjectIDs, string p_subjectNames, string p_startDate, string p_endDate, string p_startID, string p_endID)
        {
            m_subjectIDs = p_subjectIDs;
            m_subjectNames = p_subjectNames;
            m_startDate = p_startDate;
            m_endDate = p_endDate;
            m_startID = p_startID;
            m_endID = p_endID;
        }

        public HtmlThread(string p_subjectIDs,string p_subjectNames, string p_startDate,string p_endDate,string p_startID ,string p_endID,ProcessEntity p_processEntity)
        {
            m_subjectIDs = p_subjectIDs;
            m_subjectNames = p_subjectNames;
            m_startDate = p_startDate;
            m_endDate = p_endDate;
            m_startID = p_startID;
            m_endID = p_endID;
            m_processEntity = p_processEntity;
        }

        private void CreateNdexHtml(string subjectID)
        {
            string subjectCode = subjectDAO.GetCodeById(subjectID);
            global::Common.HtmlGenerate.CreateNdexHtml.ConvertToHtmlByCode(subjectCode);
        }

        private void Exec()
        {
            // Ids and names are indexed together, so with a ProcessEntity the names list needs at
            // least as many entries as the ids. An empty id string splits into one empty entry and
            // selects the all-subjects branch.
            string[] subjectArr = m_subjectIDs.Split(',');
            string[] subjectNameArr = m_subjectNames.Split(',');
            if (subjectArr.Length > 0 && subjectArr[0] != "")
            {
                for (int i = 0; i < subjectArr.Length; i++)
                {
                    if (m_processEntity != null)
                        m_processEntity.CurrentSubjectCode = subjectNameArr[i];
                    DataSet ds = contentDAO.SearchCreateHtml(subjectArr[i], m_startDate, m_endDate, m_startID, m_endID);
                    // HTML is written only when more than one table comes back, but the index page
                    // and config script are rebuilt regardless.
                    if (ds.Tables.Count > 1)
                    {
                        HtmlGenerate hg = new HtmlGenerate(ds, m_processEntity);
                        hg.CreateHtmlFile();
                    }
                    CreateNdexHtml(subjectArr[i]);
                    //写栏目JS                    
                    CreateHtmlBase.WriteConfigJs(subjectArr[i], true);
                }
            }
            else
            {
                //这里的DataSet各个表中字段含义请参照存储过程：proc_Web_SearchCreateHtml
                DataSet ds = contentDAO.SearchCreateHtml("", m_startDate, m_endDate, "", "");
                // Without subjects the query uses only the date bounds and one table is enough; no
                // ProcessEntity is passed here.
                if (ds.Tables.Count > 0)
                {
                    HtmlGenerate hg = new HtmlGenerate(ds);
                    hg.CreateHtmlFile();
                }
            }
            // FinishState is set only when Exec completes; an exception leaves it unchanged.
            if (m_processEntity != null)
                m_processEntity.FinishState = "Finish";//退出处理状态
        }


        /// <summary>
        /// If CreateHtmlEntity has logging enabled, a failure is appended to its log file with the
        /// message and time. The exception is then rethrown.
        /// </summary>
        public void CreateHtmlByThread()
        {
            try
            {
                Exec();
            }
            catch (Exception ex)
            {
                CreateHtmlEntity ce = new CreateHtmlEntity();
                if (ce.IsWriteLog)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ce.LogPath, true))
                    {
                        sw.WriteLine("---------------");
                        sw.WriteLine(ex.Message + "Time:" + DateTime.Now.ToString());
                        sw.Close();
                    }
                }
                throw ex;
            }
        }
    }
}

/*
 * Flags overdue work items by counting working days since each item was applied for. Start builds
 * a table of special date ranges keyed by month number, asks GreenOverTimeSQL for an UPDATE
 * statement, runs it through ExeSql and writes a daily log file. Working days come from getDays,
 * which walks day by day and relies on CheckTime to recognise weekdays inside a special range. The
 * SQL helpers share one static connection, open and close it on each call, and write errors to the
 * console instead of throwing.
 */
using System;
using System.Timers;
using System.Data;
using SqlConnection = MySqlConnector.MySqlConnection;
using SqlCommand = MySqlConnector.MySqlCommand;
using SqlDataReader = MySqlConnector.MySqlDataReader;
using System.Configuration;
using System.Threading;
using System.Collections;
using System.IO;
using DataBase;
using DataAccess;
namespace WebUI.Common
{
    #region public class ProcessIsOverTime

    /// <summary>

    /// 自动审核超时严重的公文

    /// </summary>

    public class ProcessIsOverTime
    {//2004年4月5日 用于自动审核超时的公文

        /// <summary>
        /// Shared by ExeSql, ExeSqlOther and setOverTimeSQL. Each of them opens it before use and
        /// closes it in a finally block.
        /// </summary>
        static SqlConnection con = new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"]);
        //System.Timers.Timer类似Forms:Timer控制，天然的定时启动时间类。
        static System.Timers.Timer aTimer = new System.Timers.Timer();

        /// <summary>

        /// 检查给定日期是否为特殊时间段

        /// </summary>

        /// <param name="date2">日期</param>

        /// <param name="hs">HashTable集合</param>

        /// <param name="c">输出参数，得出多天数</param>

        /// <returns>是否属于Hashtable中的日期范围</returns>
        private static bool CheckTime(System.DateTime date2, Hashtable hs, ref int c)//检查是否为HashTable中的日期，是否为多天

        {
           
            // Only the map key (the month as a string) and the day-of-month of each range are
            // compared, and years play no part.
            c = 0;
            foreach (string t in hs.Keys)
            {
                if (date2.Month.ToString() == t)
                {
                    DateRange dr = hs[t] as DateRange;
                    int BeginMonth = dr.BeginDate.Month;
                    int BeginDay = dr.BeginDate.Day;
                    int EndMonth = dr.EndDate.Month;
                    int EndDay = dr.EndDate.Day;
                    int dy = EndDay - BeginDay + 1;


                    // Example: with days 1 to 7 stored under key "5", a date on the 3rd of May
                    // returns true with c = 3. A later day returns false at once, and an earlier
                    // day keeps scanning the other keys.
                    if (date2.Day >= BeginDay && date2.Day <= EndDay)//如果等于月份并等于其中日期
                    {

                        c = date2.Day - BeginDay + 1;
                        return true;

                    }
                    else if (date2.Day >= BeginDay && date2.Day >= EndDay)//如果日期大于结束日期
                    {

                        return false;
                    }





                }

            }
            
            return false;



        }



        /// <summary>

        /// 返回时间函数

        /// </summary>

        /// <param name="date1">创建日期</param>

        /// <param name="date2">现在日期</param>
        /// <param name="hs">特殊日期</param>

        /// <returns>工作日天数</returns>
        private static int getDays(System.DateTime date1, System.DateTime date2, Hashtable hs)//返回时间函数

        {

            // Visits ts.Days + 1 calendar days from date1 and counts in divDay only weekdays that
            // CheckTime does not place in a range. Example with no ranges: Monday to the next
            // Monday gives ts.Days = 7, so eight days are visited and six are counted. ts.Days
            // drops partial days, so a later time of day in date1 than in date2 shortens the walk
            // by one day.
            TimeSpan ts = date2 - date1;
            int divDay = 0;
            int duoday = 0;
            int i = 1;
            bool bl = false;
            DateTime dt1 = date1;
            while (i <= Convert.ToInt32(ts.Days + 1))
            {

                switch (dt1.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                    case DayOfWeek.Tuesday:
                    case DayOfWeek.Wednesday:
                    case DayOfWeek.Thursday:
                    case DayOfWeek.Friday:
                        // A weekday inside a special range is not added to divDay. The loop over
                        // hs may also push i forward by the day count c from CheckTime.
                        if (CheckTime(dt1, hs, ref duoday))//如果属于特殊日期

                        {//统计特殊日期多天的数目并向后推迟多天

                            foreach (string t in hs.Keys)
                            {

                                DateRange dr = hs[t] as DateRange;
                                int EndMonth = dr.EndDate.Month;
                                int EndDay = dr.EndDate.Day;//如果不结束并小于结束时间

                                if (dt1.Month >= EndMonth && dt1.Day > EndDay)//如果等于月份并等于其中日期
                                {

                                    i = i + duoday;
                                    bl = true;




                                }





                            }
                        }
                        else
                        {//不是特殊日期
                            divDay = divDay + 1;

                            // dt1 is rebuilt as date1 plus i rather than stepped, so it keeps
                            // date1's time of day.
                            dt1 = Convert.ToDateTime(date1.AddDays(i));
                            bl = true;
                            i = i + 1;



                        }

                        break;
                }
                // Weekends (no case matches) and special weekdays where i was not moved land here
                // and advance by one day.
                if (!bl)
                {
                    dt1 = Convert.ToDateTime(date1.AddDays(i));
                    i = i + 1;

                }



                bl = false;//重置

            }



            return divDay;

        }
        public static void Start()
        {
            // Keys are month numbers as strings, the form that CheckTime compares against.
            Hashtable hs = new Hashtable();//设置多天
            DateRange wdr1 = new DateRange("2000-5-1", "2000-5-7");
            DateRange wdr2 = new DateRange("2000-6-1", "2000-6-7");
            hs.Add("5", wdr1);
            hs.Add("6", wdr2);
            // Today's date at midnight is the end point of every working-day count.
            System.DateTime dt = System.DateTime.Now.Date;
            string s = GreenOverTimeSQL(dt, hs);
            string url2 = System.Configuration.ConfigurationSettings.AppSettings["LogPath"];
            // The log file name is appended directly to this path, so the setting has to end with
            // a separator.
            url2 = url2.Replace("\\", "/");
            try
            {
                if (Directory.Exists(url2) == false) Directory.CreateDirectory(url2);

                string url = string.Empty;//html的路径
                string strTime = replace(System.DateTime.Now.ToString("yyyy-MM-dd")); //取代前7天最新的文件


                // The date part is yyyyMMdd, produced by replace.
                url = url2 + "IsOverTimeLog" + strTime + ".txt";

                // Opened with append off, so a second run on the same day replaces that day's log.
                StreamWriter sw = new StreamWriter(url, false, System.Text.Encoding.GetEncoding("GB2312"));
                sw.WriteLine("------开始------");
                sw.WriteLine(DateTime.Now.ToString());
                try
                {
                    if (s != "")
                    {

                        ExeSql(s);
                        sw.WriteLine("Sql语句:" + s);


                    }
                    else sw.WriteLine("今日没有符合的条件");

                }
                catch (Exception se)
                {
                    sw.WriteLine("错误信息：" + se.Message);
                    throw se;
                }


                sw.WriteLine(DateTime.Now.ToString());
                sw.WriteLine("------结束------");
                sw.Close();//关闭文件
            }
            catch (Exception fe)
            {
                throw fe;
            }
        }


        private static string setOverTimeSQL(System.DateTime NowTime, Hashtable hs)//sql处理超过的work
        {
            string s = "";

            try
            {
                con.Open();
                // Reads only rows that are not yet flagged and already have a deal_time, which
                // serves as the working-day limit.
                SqlCommand myCommand = new SqlCommand("select CW_APPLYTIME,CW_ID,CW_ISOVERTIME ,CW_SPAREHOUR,deal_time from dbo.TB_CONNWORK c,dbo.MailBox as m where c.cp_id=m.id and c.CW_ISOVERTIME<>1 and m.deal_time is not null", con);
                SqlDataReader myReader = myCommand.ExecuteReader();

                while (myReader.Read())
                {

                    DateTime ot = Convert.ToDateTime(myReader["CW_APPLYTIME"].ToString());

                    int divDay = getDays(ot, NowTime, hs);
                    // Matching IDs accumulate as ",id,id", and the leading comma is stripped
                    // below.
                    if (divDay > int.Parse(myReader["deal_time"].ToString())) s = s + "," + myReader["CW_ID"].ToString();


                }

            }
            catch (Exception se)
            {

                Console.WriteLine(se.Message);
                con.Close();
            }
            finally
            {
                con.Close();
            }
            try
            {
                // Trims and wraps the ID list in the same way as GreenOverTimeSQL.
                s = s.Substring(1, s.Length - 1);
                s = "Update TB_CONNWORK Set CW_ISOVERTIME =1 where CW_ID in (" + s + ")";

            }
            catch
            {

                s = "";
            }

            return s;

        }

        private static string GreenOverTimeSQL(System.DateTime NowTime, Hashtable hs)//sql处理超过的work
        {
            string s = "";

            try
            {
                // Reads every unfinished work item together with its procedure's time limit.
                string sql = "select WO_APPLYTIME,WO_ID,WO_ISOVERTIME ,wo_SPAREHOUR,PR_TIMELIMIT from TB_WORK w, TB_PROCEEDING p where w.pr_id=p.pr_id  and WO_ISFINISH=0";
                DataSet ds = DataAccessHelp.Query(sql);


                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DateTime ot = Convert.ToDateTime(ds.Tables[0].Rows[i]["WO_APPLYTIME"].ToString());
                    int divDay;
                    divDay = getDays(ot, NowTime, hs);
                    int sparehour;
                    // Example: 6 working days against a limit of 5 stores 1 in wo_SPAREHOUR and
                    // adds the ID because 6 > 5. At 4 days it stores -1 and the ID is not added.
                    sparehour = divDay - int.Parse(ds.Tables[0].Rows[i]["PR_TIMELIMIT"].ToString());
                    int workid;
                    workid = int.Parse(ds.Tables[0].Rows[i]["WO_ID"].ToString());
                    //剩余小时数的计算开始
                    string strexecutefac;
                    strexecutefac = "update TB_WORK set wo_SPAREHOUR=" + sparehour + " where WO_ID= " + workid;
                    // Each row's spare value is written immediately, separately from the bulk
                    // UPDATE built at the end.
                    ISQLCommandExecutive sqlcom = DataBaseFactory.Instance.GetSQLExecutiveInstance(strexecutefac.ToString(), SQLCommandType.Text);
                    sqlcom.Execute();
                    if (divDay > int.Parse(ds.Tables[0].Rows[i]["PR_TIMELIMIT"].ToString())) s = s + "," + ds.Tables[0].Rows[i]["WO_ID"].ToString();
                }


            }
            catch (Exception se)
            {

                // An exception stops the scan, but IDs gathered before it are still turned into
                // the UPDATE below.
                Console.WriteLine(se.Message);

            }

            try
            {
                // Example: ",12,15" becomes "12,15". With no matches s is empty, Substring(1, -1)
                // throws, and the catch returns "", which Start logs as nothing to do.
                s = s.Substring(1, s.Length - 1);
                s = "Update TB_WORK Set WO_ISOVERTIME =1 where WO_ID in (" + s + ")";

            }
            catch
            {

                s = "";
            }

            return s;

        }

        private static string replace(string temp)//替换-
        {
            // Turns yyyy-MM-dd into yyyyMMdd for the log file name.
            temp = temp.Replace("-", "");

            return temp;

        }

        private static bool ExeSql(string sql)//执行SQL语句
        {
            try
            {
                // Returns false and writes to the console on error. The finally block closes the
                // connection in both cases.
                con.Open();
                SqlCommand myCommand = new SqlCommand(sql, con);
                myCommand.ExecuteNonQuery();

                return true;

            }
            catch (Exception se)
            {
                Console.WriteLine(se.Message);
                return false;
            }
            finally
            {
                con.Close();
            }



        }
        private static bool ExeSqlOther()//执行SQL语句
        {
            string tmpSql;
            // Clears the overtime flag on unfinished items whose spare value is negative, meaning
            // they are still under their limit.
            tmpSql = " update TB_WORK set WO_ISOVERTIME=0 where WO_ISFINISH=0 and wo_SPAREHOUR<0";
            try
            {
                con.Open();
                SqlCommand myCommand = new SqlCommand(tmpSql, con);
                myCommand.ExecuteNonQuery();

                return true;

            }
            catch (Exception se)
            {
                Console.WriteLine(se.Message);
                return false;
            }
            finally
            {
                con.Close();
            }



        }
    }
    #endregion
}

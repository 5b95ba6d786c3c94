/*
 * Shared base page for the connwork list pages. It decides whether the delete controls are shown
 * and builds a filter string from the session. GetTYSQCommonWorkIDs returns an empty string when
 * IsAdmin() is true. Otherwise it joins the session's orgDn value with the suffix from IsTZQZ,
 * which looks the session user name up in a fixed user-to-value table. SetDeleteShow first hides
 * the delete button and image, then reveals them, together with the grid's last column, when
 * IsAdmin() is true.
 */
using System;
using System.Web;
using System.Web.UI;
using Common;
using DataAccess;
using DataCommon;
using DataCommon.SearchModel;

namespace Admin.ConnworkSL
{
	/// <summary>
	/// ConnworkSLBase 的摘要说明。
	/// </summary>
	public class ConnworkBase : ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden a;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden111;

        private void Page_Load(object sender, System.EventArgs e)
        {

        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// 判断是否投诉区长
        /// </summary>
        /// <returns></returns>
        protected string IsTZQZ()
        {

            string CurUser = "";

            //判断当前登陆用户是不是某一个分中心的信箱

            string strTZQZ = "qf_zongheke;108|";
            // Without a logged-in user name there is nothing to match, so the method returns an
            // empty suffix.
            if (Session["_UserName"] != null && Session["_UserName"].ToString() != "")
            {
                CurUser = Session["_UserName"].ToString();
            }
            else
                return "";

            string OverList = "";
            foreach (string x in strTZQZ.Split('|'))
            {
                if (x != string.Empty)
                {
                    string arrCurUsertmp = GetUser(x)[0];
                    // Matching is exact and case-sensitive, and the first matching entry wins. For
                    // example, entry "u;7" and user "u" give the result ",7".
                    if (arrCurUsertmp == CurUser)
                    {
                        OverList = GetUser(x)[1];
                        break;
                    }
                }
            }
            if (OverList != "")
                return "," + OverList;
            else
                return "";
        }

        /// <summary>
        /// 根据分割区信息 分割为区县代码和用户信息的数组
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        private string[] GetUser(string temp)
        {
            // Splits on ';' with no trimming: "u;7" gives ["u","7"], and a piece without ';' gives
            // a one-element array.
            string[] strs;
            strs = temp.Split(new char[] { ';' });
            return strs;
        }

        /// <summary>
        /// 设置列表里面的删除按钮是否显示
        /// </summary>
        /// <param name="dateGrid">DataGrid列表</param>
        /// <param name="SubjectDelete">删除按钮</param>
        /// <param name="imgSubjectDelete">删除按钮Image</param>
        public void SetDeleteShow(System.Web.UI.WebControls.DataGrid dateGrid, System.Web.UI.WebControls.ImageButton SubjectDelete, System.Web.UI.HtmlControls.HtmlImage imgSubjectDelete)
        {
            SubjectDelete.Visible = false;
            imgSubjectDelete.Visible = false;

            //如果是管理员登陆
            if (IsAdmin())
            {
                // Count - 1 selects the rightmost column, so the column revealed to admins has to
                // stay last in the grid's markup.
                dateGrid.Columns[dateGrid.Columns.Count - 1].Visible = true;
                SubjectDelete.Visible = true;
                imgSubjectDelete.Visible = true;
            }
        }

        /// <summary>
        /// 获取栏目循环结果集
        /// </summary>
        /// <param name="parentID">父级栏目ID</param>
        /// <returns></returns>
        public string GetTYSQCommonWorkIDs(string parentID)
        {
            string result = "";
            // Admins get an empty string. For others, orgDn "d1" plus a matching table entry "u;7"
            // gives "d1,7".
            if (!IsAdmin())
            {
                if (Session["orgDn"] != null && Session["orgDn"].ToString() != "")
                    result = Session["orgDn"].ToString();

                result += IsTZQZ();
            }

            return result;
        }

        /// <summary>
        /// 获取栏目循环结果集
        /// </summary>
        /// <returns></returns>
        public string GetTYSQCommonWorkIDs()
        {
            return GetTYSQCommonWorkIDs("");
        }
    }
}

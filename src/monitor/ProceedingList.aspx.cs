/*
 * Shows all departments in a grid with four work counts per department, optionally for a time
 * range held in the session. On the first request, Page_Load copies Session StartTime and EndTime
 * into fields and into the shared daojk object, then binds the departments. While binding,
 * ItemDataBound sets daojk.Wo_Status before each GetWorkCountByDept call. The Excel link renders
 * the grid as a GB2312 download. GetNEWDeptDs fetches departments from an organisation web
 * service, and EditedDataView narrows a department set by parent dn.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using Common;

namespace Admin.monitor
{
    /// <summary>
    /// ProceedingList 的摘要说明。
    /// </summary>
    public class ProceedingList : ParentPage
    {
        protected string SkinPath { set { Skin = value; } get { return Skin; } }

        protected System.Web.UI.WebControls.LinkButton lbtnExcel;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.DataGrid grdZFOpenList;
        protected System.Web.UI.WebControls.Label labmsg;
        protected int content_CountSize_Size = 0;
        protected int content_Count_Size = 0;

        protected string logintime_start = "";
        protected string logintime_end = "";

        /// <summary>
        /// Shared by Page_Load and ItemDataBound. The time range set on it at load stays for every
        /// count call, while Wo_Status is overwritten before each call.
        /// </summary>
        DataAccess.DAOWeb_JK daojk = new DataAccess.DAOWeb_JK();
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

        //------------ 页面加载时事件-------------


        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置页面初始化用户代码

            if (!IsPostBack)
            {
                // Missing session values leave the range as empty strings, which is what daojk
                // then receives.
                if (Session["StartTime"] != null)
                    logintime_start = Session["StartTime"].ToString();
                if (Session["EndTime"] != null)
                    logintime_end = Session["EndTime"].ToString();

                daojk.Start_Time = logintime_start;
                daojk.End_Time = logintime_end;

                // The range label appears only when a start time exists, shown as '(' start 至 end
                // ')'.
                if (logintime_start != "")
                    labmsg.Text = "(" + logintime_start + "至" + logintime_end + ")";
                PageDataGrid();
            }
        }
        /// <summary>
        /// 取得新机构信息
        /// </summary>
        /// <returns></returns>
        private DataSet GetNEWDeptDs()
        {

            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            // The proxy's address is then taken from the OrgServiceUrlNew app setting. The node
            // returned by getLowerOrg is reloaded into a document so that GetDsFromXml can turn
            // its XML into a DataSet.
            obdeza.OrgService2.OrgService2 orgobj = new obdeza.OrgService2.OrgService2();
            //得到绑定列表
            orgobj.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();
            xmldoc.LoadXml(orgobj.getLowerOrg("1", false).OuterXml);
            DataSet dsGroup = Common.PublicMethod.GetDsFromXml(xmldoc.InnerXml);
            return dsGroup;
        }


        #region 将查询到的组织机构过滤到需要显示的部室
        /// <summary>
        /// 将查询到的组织机构过滤到需要显示的部室
        /// 根据部室在数据库中的dn进行过滤
        /// </summary>
        /// <param name="ds">原始部室数据集</param>
        /// <returns>过滤后的部室数据集</returns>
        private DataSet EditedDataView(DataSet ds)
        {
            DataView dv = ds.Tables[0].DefaultView;
            // The filters are set in place on the first table's DefaultView, and the same DataSet
            // is returned. Code reading that view sees only rows whose parentOrgDn is one of the
            // listed values.
            dv.RowStateFilter = DataViewRowState.ModifiedCurrent | DataViewRowState.CurrentRows;
            dv.RowFilter = "parentOrgDn =192 or  parentOrgDn =193 or parentOrgDn =194 or parentOrgDn =195";
            return ds;
        }
        #endregion

        public void PageDataGrid()
        {
            DataAccess.DAOWeb_Subject daoSubject = new DataAccess.DAOWeb_Subject();
            DataSet ds = daoSubject.GetAllDept();
            grdZFOpenList.DataSource = ds;
            grdZFOpenList.DataBind();
        }
        #region  导出EXCEL
        private void lbtnExcel_Click(object sender, System.EventArgs e)
        {
            //导出EXCEL
            Response.Clear();
            // Headers, charset and encoding are set before anything is written, so the grid's
            // Chinese text is sent to the spreadsheet as GB2312.
            Response.Buffer = true;
            Response.Charset = "GB2312";
            Response.AppendHeader("Content-Disposition", "attachment;filename=FileName.xls");
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            //设置输出流为简体中文
            Response.ContentType = "application/ms-excel";
            //设置输出文件类型为excel文件。 
            this.EnableViewState = false;

            System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);
            System.IO.StringWriter tw = new System.IO.StringWriter(myCItrad);
            HtmlTextWriter hw = new HtmlTextWriter(tw);
            // Only the grid is rendered, into a string writer using zh-CN formatting. It is
            // written as the body, and Response.End stops the rest of the page.
            this.grdZFOpenList.RenderControl(hw);

            //输出 
            Response.Write(tw.ToString());
            Response.End();
        }
        #endregion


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
            this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
            this.grdZFOpenList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdZFOpenList_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion

        private void grdZFOpenList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {

                DataRow row = ((DataRowView)e.Item.DataItem).Row;
                string dn = row["dn"].ToString();
                Label gal = (Label)e.Item.FindControl("GreenAlleywayCount");
                // Wo_Status has to be set right before each call because daojk is shared. The four
                // labels use the statuses '5', '2', '3' and '4' in that order.
                daojk.Wo_Status = "5";
                gal.Text = daojk.GetWorkCountByDept(dn);

                Label gr = (Label)e.Item.FindControl("Greening");
                daojk.Wo_Status = "2";
                gr.Text = daojk.GetWorkCountByDept(dn);

                Label ngr = (Label)e.Item.FindControl("NoPassGreen");
                daojk.Wo_Status = "3";
                ngr.Text = daojk.GetWorkCountByDept(dn);

                Label pgr = (Label)e.Item.FindControl("PassGreen");
                daojk.Wo_Status = "4";
                pgr.Text = daojk.GetWorkCountByDept(dn);

            }
        }

    }
}

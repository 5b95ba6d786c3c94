/*
 * Shows a printable view of one work record and its attachments, selected by the numeric wo_id
 * query-string value. Page_Load first passes the raw wo_id to greenchannelInfo.CheckOwnWork. Only
 * when the value is non-empty does it parse the id into the wo_id field and call Initbind.
 * Initbind reads that field to fill the header labels from the work record. It then numbers the
 * attachment rows and binds them to the repeater.
 */
using System;
using System.Data;
using Common;

namespace Admin.GreenChannelManager
{
	/// <summary>
	/// WebForm4 的摘要说明。
	/// </summary>
	public class PrintPage : ParentPage
	{
        protected System.Web.UI.WebControls.Label lbl_orderID;
        protected System.Web.UI.WebControls.Label lbl_WO_APPLYTIME;
        protected System.Web.UI.WebControls.Label lbl_PROJECTNAME;
        protected System.Web.UI.WebControls.Label lbl_WO_APPLYPEOPLE;
        protected System.Web.UI.WebControls.Label lbl_WO_ADDRESS;
        protected System.Web.UI.WebControls.Label lbl_WO_POSTCODE;
        protected System.Web.UI.WebControls.Label lbl_WO_TEL;
        protected System.Web.UI.WebControls.Label lbl_WO_IDCARD;
        protected System.Web.UI.WebControls.Label lbl_WO_CONTACTPEOPLE;
        protected System.Web.UI.WebControls.Label lbl_name;
        protected System.Web.UI.WebControls.Repeater rpList;
        protected System.Web.UI.WebControls.Label lbl_WO_APPERTAIN;
        protected System.Web.UI.WebControls.Label datelist;
        /// <summary>
        /// Set by Page_Load before Initbind runs; Initbind uses it for both the work lookup and the
        /// attachment lookup.
        /// </summary>
        int wo_id;
        private void Page_Load(object sender, System.EventArgs e)
        {
            greenchannelInfo.CheckOwnWork(this, Request.QueryString["wo_id"]);
            if (Request.QueryString["wo_id"] != null && Request.QueryString["wo_id"].ToString() != "")
            {
                // Convert.ToInt32 throws a FormatException for non-numeric text such as "abc", so
                // Initbind is reached only with a parsed integer.
                wo_id = Convert.ToInt32(Request.QueryString["wo_id"].ToString());
                Initbind();
            }
        }

        private void Initbind()
        {
            DataAccess.DAOWeb_TB_WORK workDAO = new DataAccess.DAOWeb_TB_WORK();
            DataCommon.DTOWeb_TB_WORK workDTO = workDAO.GetModel(wo_id);
            // The order number joins the work id and project id with a dash, so work 15 in project
            // 3 prints as "15-3".
            lbl_orderID.Text = workDTO.WO_ID.ToString() + "-" + workDTO.PR_ID.ToString();
            lbl_WO_APPLYTIME.Text = workDTO.WO_APPLYTIME.ToString();
            lbl_PROJECTNAME.Text = workDTO.WO_PROJECTNAME;
            lbl_WO_APPLYPEOPLE.Text = workDTO.WO_APPLYPEOPLE;
            lbl_WO_CONTACTPEOPLE.Text = workDTO.WO_CONTACTPEOPLE;
            lbl_WO_ADDRESS.Text = workDTO.WO_ADDRESS;
            lbl_WO_POSTCODE.Text = workDTO.WO_POSTCODE;
            lbl_WO_TEL.Text = workDTO.WO_TEL;
            lbl_WO_IDCARD.Text = workDTO.WO_IDCARD;
            // The name label repeats the applicant, so the same person appears in two places on
            // the printout.
            lbl_name.Text = workDTO.WO_APPLYPEOPLE;
            lbl_WO_APPERTAIN.Text = workDTO.WO_APPERTAIN;


            DataAccess.DAOWeb_TB_WORKATTACH workattDAO = new DataAccess.DAOWeb_TB_WORKATTACH();
            DataSet ds = workattDAO.GetWorkAttchByWO_IDFromTB_WORKATTACH(wo_id.ToString());
            if (PublicMethod.isDSExists(ds))
            {
                // A column added by name alone is a string column, so the loop stores the sequence
                // numbers as text.
                ds.Tables[0].Columns.Add("col");
                // Numbering is 1-based in row order: three attachment rows get "1", "2" and "3".
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)//添加标号列值
                {
                    ds.Tables[0].Rows[i]["col"] = (i + 1).ToString();
                }
                rpList.DataSource = ds;
                rpList.DataBind();
            }
            // The datelist label is shown only when there are no attachment rows and hidden
            // otherwise.
            if (ds.Tables[0].Rows.Count == 0)
                datelist.Visible = true;
            else
                datelist.Visible = false;
        }

        #region Web 窗体设计器生成的代码


        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 此调用是 ASP.NET Web 窗体设计器所必需的。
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
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }
}

/*
 * Edits one bus line chosen by the Subject_ID query value. On the first load it fetches that line
 * and fills the text boxes only when exactly one row comes back. On submit it reads the ID from
 * the query string again, copies every text box into a DTOWeb_BusLine and passes it to
 * UpdateBusLine. A result of 1 sends the user back to VindicateBusLine.aspx, and anything else
 * shows a failure alert. The record ID travels only in the query string, because BusLineID is a
 * plain field and is not kept between requests.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin;
using DataAccess;

namespace Admin.UserManager
{
	/// <summary>
	/// EditBusLine 的摘要说明。
	/// </summary>
    public class EditBusLine : ParentPage
    {
        protected TextBox TxtCompany;
        protected TextBox TxtLine;
        protected TextBox TxtStartPos;
        protected TextBox TxtStartPosTime;
        protected TextBox TxtEndPos;
        protected TextBox TxtEndPosTime;
        protected TextBox TxtBusySpan;
        protected TextBox TxtFreeSpan;
        protected TextBox TxtCarNum;
        protected TextBox TxtOrdPrice;
        protected TextBox TxtAirPrice;
        protected TextBox TxtLineRoute;
        protected CustomValidator CustomValidatorPurpose;
        protected TextBox TxtLineSpan;
        protected RequiredFieldValidator Requiredfieldvalidator1;
        /// <summary>
        /// Set in Page_Load only on the first request; on a postback it starts at 0 until
        /// success_Click reads the query string.
        /// </summary>
        public int BusLineID;

        protected string SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }


        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // A missing or empty Subject_ID leaves the form empty; a non-numeric value makes
                // Convert.ToInt32 throw.
                if ((Request.QueryString["Subject_ID"] != null) && (Request.QueryString["Subject_ID"].ToString() != ""))
                {
                    int id = Convert.ToInt32(Request.QueryString["Subject_ID"]);
                    this.BusLineID = id;
                    DataAccess.DAOWeb_BusLine daoWeb_BusLine = new DataAccess.DAOWeb_BusLine();
                    DataSet defDs = new DataSet();
                    defDs = daoWeb_BusLine.GetBusLineByID(id);
                    // Zero rows, or more than one, leave every box empty rather than picking one
                    // of them.
                    if (defDs.Tables[0].Rows.Count == 1)
                    {
                        // These column names must match the result of GetBusLineByID, because a
                        // missing column throws when indexed; a DBNull value becomes an empty
                        // string.
                        TxtCompany.Text = defDs.Tables[0].Rows[0]["Company"].ToString();//企业名称
                        TxtLine.Text = defDs.Tables[0].Rows[0]["Line"].ToString();
                        TxtStartPos.Text = defDs.Tables[0].Rows[0]["StartPos"].ToString();
                        TxtStartPosTime.Text = defDs.Tables[0].Rows[0]["StartPosTime"].ToString();
                        TxtEndPos.Text = defDs.Tables[0].Rows[0]["EndPos"].ToString();
                        TxtEndPosTime.Text = defDs.Tables[0].Rows[0]["EndPosTime"].ToString();
                        TxtBusySpan.Text = defDs.Tables[0].Rows[0]["BusySpan"].ToString();
                        TxtFreeSpan.Text = defDs.Tables[0].Rows[0]["FreeSpan"].ToString();
                        TxtCarNum.Text = defDs.Tables[0].Rows[0]["CarNum"].ToString();
                        TxtOrdPrice.Text = defDs.Tables[0].Rows[0]["OrdPrice"].ToString();
                        TxtAirPrice.Text = defDs.Tables[0].Rows[0]["AirPrice"].ToString();
                        TxtLineRoute.Text = defDs.Tables[0].Rows[0]["LineRoute"].ToString();
                        TxtLineSpan.Text = defDs.Tables[0].Rows[0]["LineSpan"].ToString();
                    }
                }
            }
        }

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

        protected Button success;

        private void success_Click(object sender, System.EventArgs e)
        {
            // Stops when any validator on the page has failed, so UpdateBusLine is not called with
            // invalid input.
            if (!Page.IsValid)
                return;
            // The ID is read again because the value from the first load is gone on postback;
            // without Subject_ID the DTO is sent with ID 0.
            if ((Request.QueryString["Subject_ID"] != null) && (Request.QueryString["Subject_ID"].ToString() != ""))
                BusLineID = Convert.ToInt32(Request.QueryString["Subject_ID"]);
            DataCommon.DTOWeb_BusLine dtoWeb_BusLine = new DataCommon.DTOWeb_BusLine();
            dtoWeb_BusLine.ID = this.BusLineID;
            dtoWeb_BusLine.Company = this.TxtCompany.Text;
            dtoWeb_BusLine.Line = this.TxtLine.Text;
            dtoWeb_BusLine.StartPos = this.TxtStartPos.Text;
            dtoWeb_BusLine.StartPosTime = this.TxtStartPosTime.Text;
            dtoWeb_BusLine.EndPos = this.TxtEndPos.Text;
            dtoWeb_BusLine.EndPosTime = this.TxtEndPosTime.Text;
            dtoWeb_BusLine.BusySpan = this.TxtBusySpan.Text;
            dtoWeb_BusLine.FreeSpan = this.TxtFreeSpan.Text;
            dtoWeb_BusLine.CarNum = this.TxtCarNum.Text;
            dtoWeb_BusLine.OrdPrice = this.TxtOrdPrice.Text;
            dtoWeb_BusLine.AirPrice = this.TxtAirPrice.Text;
            dtoWeb_BusLine.LineRoute = this.TxtLineRoute.Text;
            dtoWeb_BusLine.LineSpan = this.TxtLineSpan.Text;
            // AddTime is overwritten with the current server time on every edit, just as when a
            // line is added.
            dtoWeb_BusLine.AddTime = DateTime.Now;

            DataAccess.DAOWeb_BusLine daoWeb_BusLine = new DataAccess.DAOWeb_BusLine();
            int flag = daoWeb_BusLine.UpdateBusLine(dtoWeb_BusLine);

            // Only a result of exactly 1 counts as success; 0 or any other value shows the failure
            // alert.
            if (flag == 1)
            {
                Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','VindicateBusLine.aspx');</script>");
            }
            else
            {
                Response.Write("<script language=javascript>alert('修改失败！');</script>");
            }
        }
    }
}

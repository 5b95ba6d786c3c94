/*
 * Loads one service-information entry chosen by the Subject_ID query value into the form and saves
 * the edited fields back. On first load the id is parsed and the row fetched, and the six fields
 * are copied into the controls only when exactly one row is found. ServiceInfoID is reset with
 * each page object, so the save handler reads Subject_ID from the query string again before
 * building the update object.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;

namespace Admin.ServiceInfo
{
	/// <summary>
	/// EditServiceInfo 的摘要说明。
	/// </summary>
	public class EditServiceInfo : ParentPage
	{
        #region 定义变量
        protected string SkinPath
        {
            get
            {
                return Skin;
            }
            set
            {
                Skin = value;
            }
        }
        #endregion

        protected System.Web.UI.WebControls.DropDownList Dropdownlist1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Button success;
        protected System.Web.UI.WebControls.TextBox TxtNAME;
        protected System.Web.UI.WebControls.TextBox TxtAddress;
        protected System.Web.UI.WebControls.TextBox TxtPhone;
        protected System.Web.UI.WebControls.TextBox TxtCode;
        protected System.Web.UI.WebControls.TextBox TxtWorkTime;
        protected System.Web.UI.WebControls.TextBox TxtClassType;
        protected System.Web.UI.WebControls.TextBox TxtTraffic;
        protected System.Web.UI.WebControls.TextBox TxtCure;
        protected System.Web.UI.WebControls.TextBox TxtSpecify;
        protected System.Web.UI.WebControls.DropDownList TxtInfoType;
        protected System.Web.UI.WebControls.Label lbCode;

        #region 页面构造
        /// <summary>
        /// Starts at 0 on every request because a new page object is created each time.
        /// </summary>
        public int ServiceInfoID = 0;

        private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                // A null or empty Subject_ID skips loading and leaves the form blank; a
                // non-numeric value makes Convert.ToInt32 throw.
                if (Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"].ToString() != "")
                {
                    int iserviceid = Convert.ToInt32(Request.QueryString["Subject_ID"]);
                    ServiceInfoID = iserviceid;
                    DataAccess.DAOWeb_ServiceInfo daoWeb_ServiceInfo = new DataAccess.DAOWeb_ServiceInfo();
                    DataSet ds = new DataSet();
                    ds = daoWeb_ServiceInfo.GetServiceInfoByid(iserviceid);
                    // Zero rows or several rows leave the controls unchanged.
                    if (ds.Tables[0].Rows.Count == 1)
                    {
                        // The stored InfoType must be one of the list's option values, otherwise
                        // setting SelectedValue throws.
                        TxtInfoType.SelectedValue = ds.Tables[0].Rows[0]["InfoType"].ToString();
                        TxtNAME.Text = ds.Tables[0].Rows[0]["NAME"].ToString();
                        TxtAddress.Text = ds.Tables[0].Rows[0]["Address"].ToString();
                        TxtPhone.Text = ds.Tables[0].Rows[0]["Phone"].ToString();
                        TxtCode.Text = ds.Tables[0].Rows[0]["Code"].ToString();
                        TxtWorkTime.Text = ds.Tables[0].Rows[0]["WorkTime"].ToString();

                    }
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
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

        #region 修改事件

        /// <summary>
        /// 修改便民信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void success_Click(object sender, System.EventArgs e)
        {
            // When Subject_ID is missing, ServiceInfoID keeps its initial 0 and the update object
            // is sent with id 0.
            if (Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"].ToString() != "")
                ServiceInfoID = Convert.ToInt32(Request.QueryString["Subject_ID"]);

            DataCommon.DTOWeb_ServiceInfo DTOWeb_ServiceInfo = new DataCommon.DTOWeb_ServiceInfo();
            DTOWeb_ServiceInfo.InfoType = TxtInfoType.SelectedValue.ToString();
            // The id picks which stored entry the update applies to.
            DTOWeb_ServiceInfo.id = ServiceInfoID;
            DTOWeb_ServiceInfo.NAME = TxtNAME.Text;
            DTOWeb_ServiceInfo.Address = TxtAddress.Text;
            DTOWeb_ServiceInfo.Phone = TxtPhone.Text;
            DTOWeb_ServiceInfo.Code = TxtCode.Text;
            DTOWeb_ServiceInfo.WorkTime = TxtWorkTime.Text;

            DataAccess.DAOWeb_ServiceInfo daoWeb_ServiceInfo = new DataAccess.DAOWeb_ServiceInfo();
            // Only a return of exactly 1 counts as success; the success path sends the user back
            // to VindicateServiceInfo.aspx through GoToNextPage.
            int SuccessCount = daoWeb_ServiceInfo.UpdateServiceInfo(DTOWeb_ServiceInfo);
                     
            if (SuccessCount == 1)
                Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','VindicateServiceInfo.aspx');</script>");
            else
                Response.Write("<script language=javascript>alert('添加失败！');</script>");
		}
        #endregion
	}
}

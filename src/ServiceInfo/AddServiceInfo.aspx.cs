/*
 * Collects the fields of a new service-information entry from the form and inserts it through the
 * data-access layer. Page_Load does nothing; all work happens in the success button handler. That
 * handler builds a DTOWeb_ServiceInfo from six controls, calls InsertServiceInfo and writes a
 * script back depending on the returned row count.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;

namespace Admin.ServiceInfo
{
	/// <summary>
	/// AddServiceInfo 的摘要说明。
	/// </summary>
	public class AddServiceInfo : ParentPage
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

        private void Page_Load(object sender, System.EventArgs e)
		{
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

        #region 添加便民信息

        /// <summary>
        /// 添加便民信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void success_Click(object sender, System.EventArgs e)
        {
            DataCommon.DTOWeb_ServiceInfo DTOWeb_ServiceInfo = new DataCommon.DTOWeb_ServiceInfo();
            // SelectedValue is the value of the option chosen in the type list, not its display
            // text.
            DTOWeb_ServiceInfo.InfoType = TxtInfoType.SelectedValue.ToString();
            DTOWeb_ServiceInfo.NAME = TxtNAME.Text;
            DTOWeb_ServiceInfo.Address = TxtAddress.Text;
            DTOWeb_ServiceInfo.Phone = TxtPhone.Text;
            DTOWeb_ServiceInfo.Code = TxtCode.Text;
            DTOWeb_ServiceInfo.WorkTime = TxtWorkTime.Text;

            DataAccess.DAOWeb_ServiceInfo daoWeb_ServiceInfo = new DataAccess.DAOWeb_ServiceInfo();
            // The return value is treated as the number of rows inserted.
            int SuccessCount = daoWeb_ServiceInfo.InsertServiceInfo(DTOWeb_ServiceInfo);

            // Exactly 1 counts as success: the script runs on window load and passes the message
            // and VindicateServiceInfo.aspx to the client function GoToNextPage. Zero or any other
            // count shows a failure alert and leaves the user on this page.
            if (SuccessCount == 1)
                Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','VindicateServiceInfo.aspx');</script>");
            else
                Response.Write("<script language=javascript>alert('添加失败！');</script>");
        }
		#endregion
	}
}

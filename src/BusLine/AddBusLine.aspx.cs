/*
 * Collects a bus line's details from the form's text boxes and saves them as a new record. On
 * submit, every value is copied unchanged as text into a DataCommon.DTOWeb_BusLine, stamped with
 * the current server time, and passed to DataAccess.DAOWeb_BusLine.InsertBusLine. The value the
 * insert returns decides which client script is written into the response. Page_Load does nothing,
 * so all the work happens in the button handler that InitializeComponent wires up.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin;

namespace Admin.BusLine
{
	/// <summary>
	/// AddBusLine 的摘要说明。
	/// </summary>
	public class AddBusLine : ParentPage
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
        protected RequiredFieldValidator Requiredfieldvalidator2;
        protected RequiredFieldValidator Requiredfieldvalidator1;

        /// <summary>
        /// Exposes the inherited Skin value so the page markup can build skin-relative paths; the
        /// setter writes straight through to Skin.
        /// </summary>
        protected string SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }

	
		private void Page_Load(object sender, System.EventArgs e)
		{
           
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
            // Stops when any validator on the page has failed, so no row is inserted from invalid
            // input.
            if (!Page.IsValid)
                return;
            // Every field is copied as raw text with no parsing here, so any format checking is
            // left to the validators or to InsertBusLine.
            DataCommon.DTOWeb_BusLine dtoWeb_BusLine = new DataCommon.DTOWeb_BusLine();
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
            // AddTime takes the server's local clock at the moment of the click, not any value
            // from the form.
            dtoWeb_BusLine.AddTime = DateTime.Now;

            DataAccess.DAOWeb_BusLine daoWeb_BusLine = new DataAccess.DAOWeb_BusLine();
            int flag = daoWeb_BusLine.InsertBusLine(dtoWeb_BusLine);

            // Only a result of exactly 1 counts as success and leads on to VindicateBusLine.aspx;
            // any other value, 0 included, shows the failure alert.
            if (flag == 1)
            {
                Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','VindicateBusLine.aspx');</script>");
            }
            else
            {
                Response.Write("<script language=javascript>alert('添加失败！');</script>");
            }
        }
	}
}

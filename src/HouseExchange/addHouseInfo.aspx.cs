/*
 * Adds a new house-exchange record. Each request writes the current time into the add-time box,
 * and on save, if the validators pass, a DTOWeb_HouseExchange is built from the boxes and passed
 * to InsertHouseExchange. A script then goes to HouseList.aspx when exactly one row was inserted,
 * or shows an alert otherwise.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;

namespace Admin.HouseExchange
{
	/// <summary>
	/// addHouseInfo 的摘要说明。
	/// </summary>
	public class addHouseInfo :ParentPage
	{
		protected System.Web.UI.WebControls.DropDownList Dropdownlist1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.TextBox TxtNAME;
		protected System.Web.UI.WebControls.TextBox TxtClassType;
		protected System.Web.UI.WebControls.TextBox TxtTraffic;
		protected System.Web.UI.WebControls.TextBox TxtCure;
		protected System.Web.UI.WebControls.TextBox TxtSpecify;
		protected System.Web.UI.WebControls.TextBox TxtDateTime;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox TxtDateTime1;
		protected System.Web.UI.WebControls.Label lbCode;
		protected System.Web.UI.WebControls.TextBox bussinessType;
		protected System.Web.UI.WebControls.TextBox SetCount;
		protected System.Web.UI.WebControls.TextBox Area;
		protected System.Web.UI.WebControls.TextBox Money;
		protected System.Web.UI.WebControls.TextBox Memo;
		protected System.Web.UI.WebControls.RangeValidator SetCount1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator44;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator35;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator41;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator4;

		/// <summary>
		/// Taken when the page object is created, which happens on each request, so it is the time
		/// of the current request.
		/// </summary>
		private DateTime dt = DateTime.Now;

		public string text;
		public string text1;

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

		private void Page_Load(object sender, System.EventArgs e)
		{

			// This also runs on postbacks, and Load runs before the button's Click handler, so any
			// edit to the add time is overwritten and the saved AddTime is the time of the save
			// request.
			TxtDateTime1.Text = dt.ToString();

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
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void success_Click(object sender, System.EventArgs e)
		{
			if(!Page.IsValid)
				return;
			DTOWeb_HouseExchange  house=new DTOWeb_HouseExchange();
			house.NAME=TxtNAME.Text;
			house.bussinessType=bussinessType.Text;
			// These Parse calls throw FormatException on text they cannot read; only the
			// validators checked above run before them.
			house.SetCount=int.Parse(SetCount.Text);
			house.Area=float.Parse(Area.Text);
			house.Money=decimal.Parse(Money.Text);
			// The start-time box is expected to hold year-month text, and "-10" makes it day 10 of
			// that month, for example "yyyy-MM" becomes "yyyy-MM-10".
			house.StatTime=DateTime.Parse(TxtDateTime.Text+"-10");
			// Parses the text that Page_Load wrote with DateTime.ToString, in the same culture, so
			// it reads back without error.
			house.AddTime = DateTime.Parse(TxtDateTime1.Text);						
			house.Memo=Memo.Text;
			DataAccess.DAOWeb_HouseExchange m_house=new DataAccess.DAOWeb_HouseExchange();
			int i=m_house.InsertHouseExchange(house);
			// Only a result of exactly 1 is treated as a successful insert; the success script
			// runs on window load and calls GoToNextPage.
			if(i==1)
				Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','HouseList.aspx');</script>");
			else
				Response.Write("<script language=javascript>alert('添加失败！');</script>");
		}
	}
}

/*
 * Edits one house-exchange record chosen by the Subject_ID query-string value. On the first
 * request it reads the record and fills the text boxes by column position in the first returned
 * row, keeping only the year-month part of the start time. On save, if the validators pass, it
 * rebuilds a DTOWeb_HouseExchange from the boxes and adds day 10 back to the start time. It then
 * calls Update, writing a script that goes to HouseList.aspx when exactly one row changed, or an
 * alert otherwise.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;

namespace Admin.HouseExchange
{
	/// <summary>
	///  EditHouseInfo 的摘要说明。
	/// </summary>
	public class EditHouseInfo : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox TxtDateTime;
		protected System.Web.UI.WebControls.TextBox TxtNAME;
		protected System.Web.UI.WebControls.TextBox bussinessType;
		protected System.Web.UI.WebControls.TextBox SetCount;
		protected System.Web.UI.WebControls.Label lbCode;
		protected System.Web.UI.WebControls.TextBox Area;
		protected System.Web.UI.WebControls.TextBox Money;
		protected System.Web.UI.WebControls.TextBox Memo;
		protected System.Web.UI.WebControls.TextBox TxtDateTime1;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator51;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator32;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator43;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator4;
		/// <summary>
		/// Set from Subject_ID both in Page_Load and again in btnOk_Click, because a plain field
		/// value is not carried across postbacks.
		/// </summary>
		public int AirID;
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
			if(!IsPostBack)
			{
				
				if(Request.QueryString["Subject_ID"]!=null && Request.QueryString["Subject_ID"].ToString() != "")
				{					
					
					string ID= Request.QueryString["Subject_ID"];
					DataAccess.DAOWeb_HouseExchange m_house=new DataAccess.DAOWeb_HouseExchange();
					AirID=System.Convert.ToInt32(ID);
					DataSet ds=new DataSet();
					// The code expects at least one row, with columns 1 to 8 in this order: name,
					// business type, set count, area, money, start time, add time and memo.
					ds=m_house.SelectHouseExchangeByHouseExchangeID(AirID);
          
					// Keeps the first two '-'-separated parts of the start-time text, so text
					// shaped like "yyyy-MM-dd hh:mm" becomes "yyyy-MM"; text with no '-' makes
					// strOne[1] throw.
					string strTmp=ds.Tables[0].Rows[0].ItemArray[6].ToString();
					string[] strOne=strTmp.Split('-');
					TxtDateTime.Text=strOne[0].ToString()+'-'+strOne[1].ToString();
					TxtNAME.Text=ds.Tables[0].Rows[0].ItemArray[1].ToString();
					bussinessType.Text=ds.Tables[0].Rows[0].ItemArray[2].ToString();
					SetCount.Text=ds.Tables[0].Rows[0].ItemArray[3].ToString();
					Area.Text=ds.Tables[0].Rows[0].ItemArray[4].ToString();
					Money.Text=ds.Tables[0].Rows[0].ItemArray[5].ToString();
					Memo.Text=ds.Tables[0].Rows[0].ItemArray[8].ToString();
					TxtDateTime1.Text=ds.Tables[0].Rows[0].ItemArray[7].ToString();
				}
			}
		}
		
		public void btnOk_Click(object sender, System.EventArgs e)
		{
			if(!Page.IsValid)
				return;
			DataAccess.DAOWeb_HouseExchange m_house=new DataAccess.DAOWeb_HouseExchange();	
			DTOWeb_HouseExchange house=new DTOWeb_HouseExchange();
			if(Request.QueryString["Subject_ID"]!=null && Request.QueryString["Subject_ID"].ToString()!="")
			{
				
				// Without Subject_ID, AirID stays 0 and Update is called with id 0.
				AirID=System.Convert.ToInt32(Request.QueryString["Subject_ID"]);
					
			}
			house.NAME=TxtNAME.Text;
			house.bussinessType=bussinessType.Text;
			// These Parse calls throw FormatException on text they cannot read; only the page
			// validators checked above run before them.
			house.SetCount=int.Parse(SetCount.Text);
			house.Area=float.Parse(Area.Text);
			house.Money=decimal.Parse(Money.Text);
			// Appending "-10" turns the year-month text shown by Page_Load into a full date, so
			// "yyyy-MM" is stored as day 10 of that month.
			house.StatTime=DateTime.Parse(TxtDateTime.Text+"-10");
			house.AddTime = DateTime.Parse(TxtDateTime1.Text);						
			house.Memo=Memo.Text;
			house.id=AirID;
			int m=m_house.Update(house);
			// Success requires exactly one affected row. The success script is attached to the
			// window's onload event, so GoToNextPage is called once the page has loaded.
			if(m==1)
				Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','HouseList.aspx');</script>");
			else
				Response.Write("<script language=javascript>alert('修改失败！');</script>");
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
			this.success.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

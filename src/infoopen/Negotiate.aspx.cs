/*
 * Shows one public information request in read-only form. Page_Load takes the record number from
 * the id query value, and BindData copies each column of that record's first row into labels and
 * text boxes. The IsPerson flag that BindData reads then decides which panels are shown. OfferMode
 * and GetInfoMode hold semicolon-separated choices, which are rendered as one-column HTML tables.
 * A failure inside BindData is caught, so the page shows partly filled instead of raising an
 * error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;

namespace Admin.InfoOpen
{
	/// <summary>
	/// PublicApply详细信息
	/// </summary>
	public class PublicApplyDetail : ParentPage
	{
		#region 页面控件定义
		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;

		protected System.Web.UI.WebControls.Panel plPerson;
		protected System.Web.UI.WebControls.Panel plArtificialPerson;

		protected System.Web.UI.WebControls.Label lblCI_Name;
		protected System.Web.UI.WebControls.Label lblCI_Unit;
		protected System.Web.UI.WebControls.Label lblCI_Card;
		protected System.Web.UI.WebControls.Label lblCI_CardID;
		protected System.Web.UI.WebControls.Label lblCI_Address;
		protected System.Web.UI.WebControls.Label lblCI_PostalCode;
		protected System.Web.UI.WebControls.Label lblCI_Phone;
		protected System.Web.UI.WebControls.Label lblCI_Fax;
		protected System.Web.UI.WebControls.Label lblCI_Email;
		protected System.Web.UI.WebControls.Label lblCO_Name;
		protected System.Web.UI.WebControls.Label lblCO_Code;
		protected System.Web.UI.WebControls.Label lblCO_ArtificialPerson;
		protected System.Web.UI.WebControls.Label lblCO_LinkManName;
		protected System.Web.UI.WebControls.Label lblCO_LinkPhone;
		protected System.Web.UI.WebControls.Label lblCO_Fax;
		protected System.Web.UI.WebControls.Label lblCO_Email;
		protected System.Web.UI.WebControls.Label lblCreateTime;
		protected System.Web.UI.WebControls.TextBox tbContentDepict;
		protected System.Web.UI.WebControls.TextBox tbPurpose;
		protected System.Web.UI.WebControls.Label lblCO_LinkAddr;

		/// <summary>
		/// Set by BindData from the record's IsPerson column and read by Page_Load afterwards; it
		/// keeps the default 0 when BindData fails before reaching that column.
		/// </summary>
		private int IsPerson = 0;
		protected System.Web.UI.WebControls.Label lblOfferMode;
		protected System.Web.UI.WebControls.Label lblGetInfoMode;
		#endregion

		#region 属性定义
		protected string SkinPath { get { return this.Skin; } set { this.Skin = value; } }
		#endregion
		 protected string _Title;
		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
		/// <summary>
		/// Stays 0 when the id query value is absent or empty, and that 0 is still passed to
		/// GetPublicApplyByID.
		/// </summary>
		private int PublicApplyID = 0;
		DataAccess.DAOWeb_PublicApply PublicApply = new DataAccess.DAOWeb_PublicApply();
		#region 页面加载
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			if(Request.QueryString["id"]!=null && Request.QueryString["id"]!="")
				PublicApplyID = Convert.ToInt32(Request.QueryString["id"]);

			// BindData must run before the checks below, because it is what assigns IsPerson. A
			// non-numeric id makes Convert.ToInt32 throw above, outside BindData's catch.
			BindData();

			// With 1 both panels show, and with 0 only plArtificialPerson shows; any other value
			// leaves their Visible settings unchanged.
			if(IsPerson == 1)
			{
				this.plPerson.Visible = true;
				this.plArtificialPerson.Visible = true;
			}
			if(IsPerson == 0)
			{
				this.plPerson.Visible = false;
				this.plArtificialPerson.Visible = true;
			}
		}
        #endregion

		#region OnInit

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET WEB 窗体设计器所必需的。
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
		#region 绑定［公开申请］数据
		private void BindData()
		{
			// Any exception ends the method at that point, for example Rows[0] on an empty table
			// when no record matches. Labels set before it keep their text, and later ones are
			// left as they were.
			try
			{
				System.Data.DataSet dsPublicApply = new System.Data.DataSet();
				dsPublicApply = PublicApply.GetPublicApplyByID(PublicApplyID);
				// Text columns go through HtmlEncode because Label.Text is written to the page
				// without encoding.
				this.lblCI_Name.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["ci_name"].ToString());
				this.lblCI_Unit.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["ci_unit"].ToString());
				this.lblCI_Card.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["ci_card"].ToString());
				this.lblCI_CardID.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["ci_cardid"].ToString());
				this.lblCI_Address.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["ci_address"].ToString());
				this.lblCI_PostalCode.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["ci_postalcode"].ToString());
				this.lblCI_Phone.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["ci_phone"].ToString());
				this.lblCI_Fax.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["ci_fax"].ToString());
				this.lblCI_Email.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["ci_email"].ToString());
				this.lblCO_Name.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["co_name"].ToString());
				this.lblCO_Code.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["co_code"].ToString());
				this.lblCO_ArtificialPerson.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["CO_ArtificialPerson"].ToString());
				this.lblCO_LinkManName.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["CO_LinkManName"].ToString());
				this.lblCO_LinkPhone.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["CO_LinkPhone"].ToString());
				this.lblCO_LinkAddr.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["CO_LinkAddr"].ToString());
				this.lblCO_Fax.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["CO_Fax"].ToString());
				this.lblCO_Email.Text = HttpUtility.HtmlEncode(dsPublicApply.Tables[0].Rows[0]["CO_Email"].ToString());
				// Date drops the time of day, and ToShortDateString formats with the current
				// thread culture, so the shown pattern follows the server's culture settings.
				this.lblCreateTime.Text = Convert.ToDateTime(dsPublicApply.Tables[0].Rows[0]["CreateTime"]).Date.ToShortDateString();
				this.tbContentDepict.Text = dsPublicApply.Tables[0].Rows[0]["ContentDepict"].ToString();
				this.tbPurpose.Text = dsPublicApply.Tables[0].Rows[0]["Purpose"].ToString();
				// Convert.ToInt32 throws on a DBNull value, which ends binding here and leaves
				// IsPerson at 0 and both mode labels unset.
				IsPerson = Convert.ToInt32(dsPublicApply.Tables[0].Rows[0]["IsPerson"]);
				string strTmp = dsPublicApply.Tables[0].Rows[0]["OfferMode"].ToString();
				string[] TmpArray;
				// Split keeps empty pieces: "Mail;Fax" gives two rows, "Mail;" gives "Mail" plus
				// an empty row, and an empty column gives one empty row.
				TmpArray = strTmp.Split(';');
				string Html;
				Html = "";
				Html = Html + "\t\t\t<table border='0'>";
				for(int i=0; i<TmpArray.Length; i++)
				{
					Html = Html + "\t\t\t\t<tr>";
					// Each choice is encoded on its own, while the table tags stay raw so that the
					// label renders them as markup.
					Html = Html + "\t\t\t\t\t<td>" + HttpUtility.HtmlEncode(TmpArray[i]) + "</td>";
					Html = Html + "\t\t\t\t</tr>";
				}
					Html = Html + "\t\t\t</table>";
				this.lblOfferMode.Text = Html;


				// Builds the same kind of table as for OfferMode, reusing TmpArray and starting
				// Html over.
				string strTmp1 = dsPublicApply.Tables[0].Rows[0]["GetInfoMode"].ToString();
				TmpArray = strTmp1.Split(';');
				Html = "";
				Html = Html + "\t\t\t<table border='0'>";
				for(int i=0; i<TmpArray.Length; i++)
				{
					Html = Html + "\t\t\t\t<tr>";
					Html = Html + "\t\t\t\t\t<td>" + HttpUtility.HtmlEncode(TmpArray[i]) + "</td>";
					Html = Html + "\t\t\t\t</tr>";
				}
					Html = Html + "\t\t\t</table>";
				this.lblGetInfoMode.Text = Html;
			}
			catch(System.Exception)
			{

			}
		}
		#endregion
	}
}

/*
 * Fills a form with one net supply record chosen by the id query-string value. On a first,
 * non-postback request with a non-empty id, Page_Load parses the id and calls DataBind(id), which
 * copies the record's columns into text boxes, the fee radio list and two checkbox lists. After
 * that it calls updateLook(id) on the same data access object. Postbacks and requests without an
 * id bind nothing, so the controls keep their markup or view-state values.
 */
using System; 
using System.Data; 
using System.Web; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using obdeza; 

namespace Admin.NetSupply
{
	/// <summary>
	/// InfoListManage 的摘要说明。
	/// </summary>
	public class InfoListManage : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBoxList Checkboxlist2;
		protected System.Web.UI.WebControls.TextBox user_Company;
		protected System.Web.UI.WebControls.TextBox user_CardName;
		protected System.Web.UI.WebControls.TextBox user_CardID;
		protected System.Web.UI.WebControls.TextBox user_Tel;
		protected System.Web.UI.WebControls.TextBox user_PostCode;
		protected System.Web.UI.WebControls.TextBox user_mail;
		protected System.Web.UI.WebControls.TextBox user_Fax;
		protected System.Web.UI.WebControls.TextBox user_Address;
		protected System.Web.UI.WebControls.TextBox company_CompanyName;
		protected System.Web.UI.WebControls.TextBox company_OrgCode;
		protected System.Web.UI.WebControls.TextBox company_LicenseInfo;
		protected System.Web.UI.WebControls.TextBox company_LegalRepresentative;
		protected System.Web.UI.WebControls.TextBox company_Name;
		protected System.Web.UI.WebControls.TextBox company_Tel;
		protected System.Web.UI.WebControls.TextBox company_mail;
		protected System.Web.UI.WebControls.TextBox company_fax;
		protected System.Web.UI.WebControls.TextBox company_Address;
		protected System.Web.UI.WebControls.TextBox ApplicationTime;
		protected System.Web.UI.WebControls.TextBox ApplicationSigned;
		protected System.Web.UI.WebControls.TextBox InfoDescription;
		protected System.Web.UI.WebControls.TextBox InfoName;
		protected System.Web.UI.WebControls.TextBox Obtain;
		protected System.Web.UI.WebControls.TextBox InfoUses;
		protected System.Web.UI.WebControls.RadioButtonList rdlFee_waiver;
		protected System.Web.UI.WebControls.Button butAdd;
		protected System.Web.UI.WebControls.Label hide;
		protected System.Web.UI.WebControls.TextBox user_Name;
		protected System.Web.UI.WebControls.CheckBoxList Checkboxlist1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiType;

		protected String SkinPath {
			get{
				return Skin;
			}
			set{
				Skin = value;
			}
		}
		/// <summary>
		/// One data access object per page instance, shared by Page_Load and DataBind.
		/// </summary>
		private DataAccess.DAOWeb_NetSupply dAOWeb_NetSupply = new DataAccess.DAOWeb_NetSupply();
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack && Request.QueryString["id"]!=null && Request.QueryString["id"].ToString()!="")
			{
				// Only null and empty ids are filtered above, so Convert.ToInt32 throws a
				// FormatException for a non-numeric id such as "abc".
				int id=System.Convert.ToInt32(Request.QueryString["id"].ToString());
				DataBind(id);
				// Called after DataBind whether or not DataBind found a row for this id.
				dAOWeb_NetSupply.updateLook(id);
			}
		}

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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		/// <summary>
		/// Only the first row of the first table is used. When the table is empty, every control
		/// keeps its current value.
		/// </summary>
		private void DataBind(int id)
		{
			System.Data.DataSet ds=dAOWeb_NetSupply.GetListByid(id);
			if(ds.Tables[0].Rows.Count>0)
			{

				// The record's type goes into a hidden input, so it is sent to the browser with
				// the page.
				hiType.Value=ds.Tables[0].Rows[0]["type"].ToString();
                user_Name.Text=ds.Tables[0].Rows[0]["user_Name"].ToString();
				user_Company.Text=ds.Tables[0].Rows[0]["user_Company"].ToString();;
				user_CardName.Text=ds.Tables[0].Rows[0]["user_CardName"].ToString();
				user_CardID.Text=ds.Tables[0].Rows[0]["user_CardID"].ToString();
				user_Tel.Text=ds.Tables[0].Rows[0]["user_Tel"].ToString();
				user_PostCode.Text=ds.Tables[0].Rows[0]["user_PostCode"].ToString();
				user_Address.Text=ds.Tables[0].Rows[0]["user_Address"].ToString();
				user_Fax.Text=ds.Tables[0].Rows[0]["user_Fax"].ToString();
				company_CompanyName.Text=ds.Tables[0].Rows[0]["company_CompanyName"].ToString();
				company_OrgCode.Text=ds.Tables[0].Rows[0]["company_OrgCode"].ToString();
				company_LicenseInfo.Text=ds.Tables[0].Rows[0]["company_LicenseInfo"].ToString();
				company_LegalRepresentative.Text=ds.Tables[0].Rows[0]["company_LegalRepresentative"].ToString();
				company_Name.Text=ds.Tables[0].Rows[0]["company_Name"].ToString();
				company_Tel.Text=ds.Tables[0].Rows[0]["company_Tel"].ToString();
				company_mail.Text=ds.Tables[0].Rows[0]["company_mail"].ToString();
				company_fax.Text=ds.Tables[0].Rows[0]["company_fax"].ToString();
				company_Address.Text=ds.Tables[0].Rows[0]["company_Address"].ToString();
				ApplicationTime.Text=ds.Tables[0].Rows[0]["ApplicationTime"].ToString();
				ApplicationSigned.Text=ds.Tables[0].Rows[0]["ApplicationSigned"].ToString();
				InfoDescription.Text=ds.Tables[0].Rows[0]["InfoDescription"].ToString();
				InfoName.Text=ds.Tables[0].Rows[0]["InfoName"].ToString();
				InfoUses.Text=ds.Tables[0].Rows[0]["InfoUses"].ToString();
				user_mail.Text=ds.Tables[0].Rows[0]["user_mail"].ToString();
				Obtain.Text=ds.Tables[0].Rows[0]["Obtain"].ToString();
				// The stored value must match one of the radio list's item values; otherwise
				// ASP.NET throws ArgumentOutOfRangeException.
				rdlFee_waiver.SelectedValue=ds.Tables[0].Rows[0]["Fee_waiver"].ToString();

				// SupplyType holds comma-separated values, and wrapping both it and each item
				// value in commas matches whole values only. For example, "1,12" becomes ",1,12,";
				// item "2" searches for ",2," and stays unselected, while item "12" finds ",12,".
				// A stored "1, 12" would not match "12" because of the space.
				string temp1 = "," + ds.Tables[0].Rows[0]["SupplyType"].ToString() + ",";
				foreach(ListItem item in Checkboxlist1.Items)
				{
					string temp=","+item.Value+",";
					if(temp1.IndexOf(temp)>-1) item.Selected=true;
				}
			
				// Uses the same comma-bounded matching for reciveInfoType against Checkboxlist2.
				// Items are only ever set to selected here, never cleared.
				string temp2 = "," + ds.Tables[0].Rows[0]["reciveInfoType"].ToString() + ",";
				foreach(ListItem item in Checkboxlist2.Items)
				{
					string temp=","+item.Value+",";
					if(temp2.IndexOf(temp)>-1) item.Selected=true;
				}
			}
		}
		
		/// <summary>
		/// Navigates on the client by writing a script that sets window.location to InfoList.aspx.
		/// </summary>
		private void back_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script>window.location.href='InfoList.aspx'</script>");
		}

		private void butAdd_Click(object sender, System.EventArgs e)
		{
		}
	}
}

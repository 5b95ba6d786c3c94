/*
 * Builds static HTML pages for content in a date range. Button1 checks the two dates, asks
 * DAOWeb_Content.SearchCreateHtml for the matching data, and hands the whole DataSet to
 * HtmlGenerate.CreateHtmlFile.
 */
namespace Admin.HtmlGenerate
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DataAccess;
	using Common.HtmlGenerate;

	public class CreateHtmlByDate : ParentPage
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DatePicker1;
		protected System.Web.UI.WebControls.TextBox txtStartID;
		protected System.Web.UI.WebControls.TextBox txtEndID;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbBeginDate;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbEndDate;
		protected System.Web.UI.WebControls.Button Button1;

		DataAccess.DAOWeb_Content contentDAO = new DataAccess.DAOWeb_Content();
	
		protected string SkinPath
		{
			set
			{
				Skin=value;
			}
			get
			{
				return Skin;
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
            // When both dates are given, an end date three days before the begin date gives Days
            // of -3 and the request is refused. DateTime.Parse throws on text it cannot read, and
            // this check sits outside the try below.
            if((dbBeginDate.Text!="") && (dbEndDate.Text!=""))
                if ((DateTime.Parse(dbEndDate.Text)-DateTime.Parse(dbBeginDate.Text)).Days<0)
                {
                    this.AlertMessage("结束日期不能小于开始日期");
                    return;
                }
            // Either date alone is enough; only a request with both dates empty is refused.
            if ((dbBeginDate.Text=="") && (dbEndDate.Text==""))	
                this.AlertMessage("至少选择一个日期");
			else
			{
				System.Data.DataSet ds=contentDAO.SearchCreateHtml("",dbBeginDate.Text,dbEndDate.Text,"","");
				// Generation runs only when the search returns more than one table; otherwise no
				// message is shown.
				if (ds.Tables.Count>1)
				{
					try 
					{
						HtmlGenerate html=new HtmlGenerate(ds);
						html.CreateHtmlFile();
                        this.AlertMessage("静态页面生成成功");
					}
					catch (Exception ex)
					{
						string errMsg="静态页面生成失败:{0}";
						errMsg=string.Format(errMsg,ex.Message);
						this.AlertMessage(errMsg);
					}
				}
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

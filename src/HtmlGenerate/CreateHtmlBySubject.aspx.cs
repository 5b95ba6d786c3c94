/*
 * Builds static HTML for every content item of the subjects picked in SelectButton1, with no date
 * or ID limits. Each subject gets one DAOWeb_Content.SearchCreateHtml query and one
 * HtmlGenerate.CreateHtmlFile run.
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

	public class CreateHtmlBySubject : ParentPage
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button5;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DatePicker1;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbBeginDate;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbEndDate;
		protected System.Web.UI.WebControls.TextBox txtStartID;
		protected System.Web.UI.WebControls.TextBox txtEndID;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
		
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
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button5_Click(object sender, System.EventArgs e)
		{
            // The selected value is comma separated, so "3,7" is handled as subjects 3 and 7 in
            // turn. With nothing selected it splits into one empty entry, which brings the
            // choose-a-subject alert.
            string SubjectID = SelectButton1.SelectedValue;
            string[] infoLst = SubjectID.Split(char.Parse(","));
            if (infoLst.Length > 0 && infoLst[0] != "")
            {
                for (int i = 0; i < infoLst.Length; i++)
                {
                    System.Data.DataSet ds = contentDAO.SearchCreateHtml(infoLst[i], "", "", "", "");
                    // A subject whose first table has no rows gets the no-data alert and is
                    // skipped. Reading Tables[0] expects the search to return at least one table.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Even with rows present, generation needs a second table; with only one
                        // table no message is shown for that subject.
                        if (ds.Tables.Count > 1)
                        {
                            try
                            {
                                HtmlGenerate html = new HtmlGenerate(ds);
                                html.CreateHtmlFile();
                                // Each subject writes its own alert, so several subjects give
                                // several messages in one response.
                                this.AlertMessage("静态页面生成成功");
                            }
                            catch (Exception ex)
                            {
                                string errMsg = "静态页面生成失败:{0}\n";
                                errMsg = string.Format(errMsg, ex.Message);
                                this.AlertMessage(errMsg);
                            }
                        }
                    }
                    else this.AlertMessage("没有符合条件的数据");
                }
            }
            else this.AlertMessage("请选择栏目");
		}
	}
}

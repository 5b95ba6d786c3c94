/*
 * A Web Forms page with date pickers, text boxes and a button. On every request it registers a
 * file-info type with the AjaxPro library, and it calls Binder only on the first load. OnInit
 * wires the click and load handlers before the base initialisation runs.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.commentManger
{
	/// <summary>
	/// WebForm1 的摘要说明。
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{


		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DatePicker1;
		protected Beyondbit.CService.WebControls.TimeControl.DateTimePicker DateTimePicker2;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox aaaa;

		protected Beyondbit.CService.WebControls.TimeControl.DateTimePicker DateTimePicker1;
	    
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// The type is registered on postbacks too, so the client proxy script is emitted on each
		/// render.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			AjaxPro.Utility.RegisterTypeForAjax(typeof(Admin.AdManage.MyFile.GetFileInfo));
			if(!Page.IsPostBack)
				Binder();
		}

		/// <summary>
		/// InitializeComponent must run before base.OnInit so Page_Load is already subscribed when
		/// the page reaches its Load stage.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion



		private void Button1_Click(object sender, System.EventArgs e)
		{
			
			
		}


		private void Binder()
		{
			
		}
	}
}

/*
 * Base page that exposes the inherited Skin as SkinPath and two read-only values, IsShowDDLList
 * and BindDDLCode. These keep their initial values because only their private fields, set at
 * declaration, back them. The helper method and Page_Load have empty bodies.
 */
using System;
using System.Web;
using System.Web.UI;
using DataCommon;

namespace Admin.VindicateAffair
{
	/// <summary>
	/// AbstractPage 的摘要说明。
	/// </summary>
	public class AbstractPage : ParentPage
	{
		#region 私有字段
		private bool _IsShowDDLList=false;
		private string _BindDDLCode="";
		#endregion

		/// <summary>
		/// Reads and writes Skin directly, so setting SkinPath changes Skin for the page.
		/// </summary>
		public string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin=value;
			}
		}

		public bool IsShowDDLList
		{
			get
			{
				return _IsShowDDLList;
			}
		}

		public string BindDDLCode
		{
			get
			{
				return _BindDDLCode;
			}
		}

		protected void SetShowDLL_SetCodeContorl(System.EventArgs e)
		{
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

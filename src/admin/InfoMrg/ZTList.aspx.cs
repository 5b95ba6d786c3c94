/*
 * Serves a pop-up pick list that writes the user's choice into fields of the window that opened
 * it. The type query value chooses the mode. With "wt", a multi-select checkbox list is shown,
 * bound on first load to code entries of type "WT". With "zt", a single-choice radio list is
 * shown, bound to entries of type "ZT". On confirm, btnok_Click reads the selection and writes
 * back a script that fills the opener's fields and closes this window.
 */
using System;
using System.Web;
using DataCommon;
using DataAccess;

namespace Admin.admin.InfoMrg
{
	public class ZTList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.Button btnok;
		protected System.Web.UI.WebControls.Button btnExit;
		protected System.Web.UI.WebControls.CheckBoxList CBLWT;
		/// <summary>
		/// One data-access instance per request, used by both bind methods.
		/// </summary>
		DAOWeb_tb_Code _daoTB_Code = new DAOWeb_tb_Code();
		//得到type
		public string _type
		{ 
			get 
			{ 
				// A missing type reads as empty, so the comparisons below never meet null; any
				// value other than "wt" or "zt" matches no branch here or in btnok_Click.
				return Request["type"] == null ? "" : Request["type"]; 
			} 
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding only on first load lets view state keep the items and the user's ticks
			// across the confirm postback that btnok_Click reads.
			if (!IsPostBack)
			{	
				//如果type不为空
				if (_type != "")
				{
				    //如果type为wt
					if (_type == "wt")
					{
						//隐藏RadioButtonList1；显示CBLWT
						RadioButtonList1.Visible = false;
						CBLWT.Visible = true;
						wtBind();
					}
					else if (_type == "zt")
					{
						//显示RadioButtonList1，隐藏CBLWT
						RadioButtonList1.Visible = true;
						CBLWT.Visible = false;
						ztBind();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnok.Click += new System.EventHandler(this.btnok_Click);
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//绑定ZT
		public void ztBind()
		{
			//通过DAO得到TYPE为ZT的所有信息
			System.Data.DataSet ds=_daoTB_Code.GetListByType("ZT");
			
			//把DATASET绑定给RadioButtonList1
			RadioButtonList1.DataSource=ds;
			// The shown text is the entry name and the item value its listcode, which btnok_Click
			// later writes to hiddenZT.
			RadioButtonList1.DataTextField="name";
			RadioButtonList1.DataValueField="listcode";
			RadioButtonList1.DataBind();


		}
		//绑定WT
		public void wtBind()
		{
			//通过DAO得到TYPE为WT的所有信息
			System.Data.DataSet ds=_daoTB_Code.GetListByType("WT");
			
			//把DATASET绑定给CBLWT
			CBLWT.DataSource=ds;
			CBLWT.DataTextField="name";
			CBLWT.DataValueField="listcode";
			CBLWT.DataBind();

		}
		//退出
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			 // Clears the opener reference before closing; nothing is written back to the parent.
			 Response.Write("<script>window.opener=null;window.close();</script>");
		}
		//确认操作
		private void btnok_Click(object sender, System.EventArgs e)
		{
			//如果type=wt,把所有选中的项写回父窗口
			if (_type == "wt")
			{
				// Each ticked item's text is appended with a comma after it, so ticking A and B
				// gives "A,B," and ticking nothing gives an empty string.
				string txt=string.Empty;
				//循环得到CBLWT所有选中的项，
				for (int i=0;i<CBLWT.Items.Count;i++)
				{
					if (CBLWT.Items[i].Selected)
						txt += CBLWT.Items[i].Text+",";
				}
				// JavaScriptStringEncode escapes quotes and backslashes so the joined text stays
				// inside the single-quoted literal.
				Response.Write("<script  language=javascript>window.opener.document.getElementById('txtWT').value='"+HttpUtility.JavaScriptStringEncode(txt)+"';window.close();</script>");
				
			}
			//如果type=zt,把选中的项写回父窗口
			else if (_type == "zt")
			{
				//得到 选中项的Text,和Value，
				//写到脚本中给父窗口txtZT赋text值给hiddenZT赋listcode值
				if (RadioButtonList1.SelectedItem == null)
					return;
				// Reached only with a selected item; with none, the method has already returned
				// without writing script, so the window stays open.
				string ztname=RadioButtonList1.SelectedItem.Text.ToString();
				string ztid=RadioButtonList1.SelectedValue;
				Response.Write("<script  language=javascript>window.opener.document.getElementById('txtZT').value='"+HttpUtility.JavaScriptStringEncode(ztname)+"';window.opener.document.getElementById('hiddenZT').value='"+HttpUtility.JavaScriptStringEncode(ztid)+"';window.close();</script>");

			}

		}
	}
}

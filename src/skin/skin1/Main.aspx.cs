/*
 * Shows the admin landing page for the organisation held in Session["orgDn"]. On the first
 * request, and only when orgDn is set, Page_Load runs bind and then bindGovOpen. bind picks a view
 * code for the qz hidden field and may fill role lists from the user-right web service.
 * bindGovOpen fills the maintenance date, the pending counts and the department's subject list.
 * Counts go through LDXX and a search object kept in ViewState.
 */
using System;
using System.Data;
using System.Xml;
using System.Configuration;
using System.Web.UI.WebControls;
using DataCommon.SearchModel;

using DataAccess;

namespace Admin.skin.skin1
{
	/// <summary>
	/// Main 的摘要说明。
	/// </summary>
	public class main : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.DataList dlGovopem;

		/// <summary>
		/// The object is created on first access and stored in ViewState, so its settings persist
		/// across postbacks. ViewState can only save it if its type is serializable.
		/// </summary>
		private  DataCommon.SearchModel.SearchConnwork search
		{
			get
			{
				if(this.ViewState["search"]==null)
				{
					DataCommon.SearchModel.SearchConnwork search=new DataCommon.SearchModel.SearchConnwork();
					this.ViewState["search"]=search;
					return search;
				}
				return this.ViewState["search"] as DataCommon.SearchModel.SearchConnwork;
			} 
			set{this.ViewState["search"] =value;}
		
		}
		//读取消息分类表
		DataAccess.DAOWeb_Subject daosubject=new DataAccess.DAOWeb_Subject();
		DataAccess.DAOWeb_JK daojk=new DataAccess.DAOWeb_JK();
		//读取留言表
		DataAccess.DAOWeb_TB_CONNWORK daoWeb_ConnWork=new DataAccess.DAOWeb_TB_CONNWORK();
		protected System.Web.UI.HtmlControls.HtmlInputHidden qz;
		protected System.Web.UI.HtmlControls.HtmlInputHidden zw;
		protected System.Web.UI.WebControls.DataList dlzongheke;
		protected System.Web.UI.WebControls.Label labweihuDate;
		protected System.Web.UI.WebControls.Label labxinjian;
		protected System.Web.UI.WebControls.Label labshengqing;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
      if(!IsPostBack)
      {
        if(Session["orgDn"]!=null)
        {
					bind();
					bindGovOpen();
        }
      }
		}

		public void bind()
		{
			
			string dt_id=Session["orgDn"].ToString();
			// The qz codes work like this. With orgDn "191", one username gives "2" plus the
			// nested role list, another gives "3" with no list, and any other gives "0" plus
			// DataList1. Every other orgDn gives "1". Session["username"] must be set on the "191"
			// path.
			if (dt_id=="191")
			{
				//系统管理员
				if (Session["username"].ToString() =="区府办综合科")
				{
 
					qz.Value="2";
					Getqf_zongheke();
					
				}
				else if (Session["username"].ToString() =="区府办调研科")
				{

					qz.Value="3";
				}
				else
				{
					qz.Value="0";
					GetAllRose();
				}
			}
			else
				//部门管理员
				qz.Value="1";
		}
		public void bindGovOpen()
		{	
			string dt_id=Session["orgDn"].ToString();
			if(dt_id=="")
				return;
			labweihuDate.Text=daojk.GetEtidTimeByDept(dt_id,"bumendongtai");
			// labxinjian is the sum of three LDXX record counts with status 0 and no date range;
			// counts of 3, 1 and 0 show "4".
			int j=Convert.ToInt32( LDXX("LDXX",0,dt_id,"",""));
			j=j+Convert.ToInt32(LDXX("BMXFSL",0,dt_id,"",""));
			j=j+Convert.ToInt32(LDXX("BMTSSL",0,dt_id,"",""));
			labxinjian.Text=j.ToString();
			// Wo_Status is set on the shared daojk instance just before GetWorkCountByDept and
			// stays set for the rest of the request.
			daojk.Wo_Status="0";
			labshengqing.Text=daojk.GetWorkCountByDept(dt_id);

			if(dt_id!="191")
			{
				int SubjectID=daosubject.GetIdByDTId(dt_id);
				DataSet ds=daosubject.GetSubjectBySTID_1(SubjectID);
				dlGovopem.DataSource=ds;
				dlGovopem.DataBind();
				// zw becomes "1" when the department has no subjects, and "jiwei" for orgDn "125"
				// with subjects. Other departments with subjects leave zw as it was.
				if(ds.Tables[0].Rows.Count==0)
					zw.Value="1";
				else if(dt_id=="125")
					zw.Value="jiwei";
			}
			else
				zw.Value="1";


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
			this.dlzongheke.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.dlzongheke_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		  #region 获取下层角色
		   public  void GetAllRose()
		   {
				
			   System.Xml.XmlDocument xmlDoc = new XmlDocument();
            
			   obdeza.centralism.UserService webService = new obdeza.centralism.UserService();
			   webService.Url =ConfigurationSettings.AppSettings["CentralismUrl"].ToString();

			   XmlNode nodeRightResult = webService.getUserRight("mhweb",Session["ldapStr"].ToString(),true,""); 
		     // The reply is used only when the node five FirstChild levels down exists.
		     if(nodeRightResult!=null && nodeRightResult.HasChildNodes && nodeRightResult.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild!=null)
		     {DataList1.DataSource=Getnode(nodeRightResult.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild);
		       DataList1.DataBind();
		     }			
		   }

		   #region 获取下N层
		 /// <summary>
		 /// 通过父节点获取下N层
		 /// </summary>
		 /// <param name="parentId"></param>
		 /// <returns></returns>
		   public DataTable GetNLevelRose(string parentId)
		   {
			   DataTable dt=new DataTable();
			   XmlDocument xmlDoc = new XmlDocument();
			   dt.Columns.Add("id");
			   dt.Columns.Add("name");
			   obdeza.centralism.UserService webService = new obdeza.centralism.UserService();
			   webService.Url =ConfigurationSettings.AppSettings["CentralismUrl"].ToString();

			   // Passes parentId and 1 to getUserRightNLevel. Each child of the reply becomes an
			   // id/name row from its code and name attributes, and a reply with no children gives
			   // an empty table.
			   XmlNode nodeRightResult=webService.getUserRightNLevel("mhweb",Session["ldapStr"].ToString(),"",parentId,1); 
			   XmlNodeList nodelist=nodeRightResult.ChildNodes;

		     if(nodeRightResult!=null && nodeRightResult.HasChildNodes)
		     {
		       for (int i=0; i<nodelist.Count; i++)
		       {
		         DataRow dr=dt.NewRow();
		          dr["id"]=nodelist.Item(i).Attributes["code"].Value.ToString();
		          dr["name"]=nodelist.Item(i).Attributes["name"].Value.ToString();
		         dt.Rows.Add(dr);
		       }

		     }	
			   return dt;
		   }

		   #endregion


		   /// <summary>
		   /// Returns one row per direct child of n, with id from code and name from name; each
		   /// child needs both attributes.
		   /// </summary>
		   public DataTable Getnode(XmlNode n)
		   {
		     DataTable dt=new DataTable();
			 dt.Columns.Add("id");
			 dt.Columns.Add("name");
			
		     DataRow dr;
		     foreach(XmlNode node in n.ChildNodes)
		     {
		       dr=dt.NewRow();
				dr["id"]=node.Attributes["code"].Value;
				dr["name"]=node.Attributes["name"].Value;
				dt.Rows.Add(dr);

				 Getnode(node);
		     }
		     return dt;
		   }
		   #endregion

		   #region 区府领导以及综合科信息
		   public void Getqf_zongheke()
		   {

			   System.Xml.XmlDocument xmlDoc = new XmlDocument();
            
			   obdeza.centralism.UserService webService = new obdeza.centralism.UserService();
			   webService.Url =ConfigurationSettings.AppSettings["CentralismUrl"].ToString();

			   XmlNode nodeRightResult = webService.getUserRight("mhweb",Session["ldapStr"].ToString(),true,"");
               
			   if(nodeRightResult!=null && nodeRightResult.HasChildNodes)
			   {
				   // Uses the node four FirstChild levels down, one level above the one GetAllRose
				   // uses.
				   dlzongheke.DataSource=Getnode(nodeRightResult.FirstChild.FirstChild.FirstChild.FirstChild);
				   dlzongheke.DataBind();

			   }

		   }
		   private void dlzongheke_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		   {
			   if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			   {
				   DataRow dr=((DataRowView)e.Item.DataItem).Row;
				   string id=dr["id"].ToString();
				   DataList dll=(DataList)e.Item.FindControl("dllist");
				   // Each bound row makes its own GetNLevelRose web-service call with the row's id
				   // and binds the result to that row's nested dllist.
				   dll.DataSource=GetNLevelRose(id);
				   dll.DataBind();

			   } 
		   }
		   #endregion


		   #region 领导信箱条数
		   public  string LDXX(string MailSortCode,decimal CW_STATUS,string dt_id,string begintime,string endtime)
		   {
			   // All five search fields are overwritten on each call, so settings from earlier
			   // calls do not carry over. The values from the last call stay in ViewState.
			   search.IsGetRecordCount=true;
			
			   search.MailSortCode=MailSortCode;
			   search.CW_STATUS =CW_STATUS;
			   search.commonWorkIDs=dt_id;
			   search.CW_APPLYTIME.BeginDate =begintime;
			   search.CW_APPLYTIME.EndDate =endtime;
			   DataSet dsWebConnWork=daoWeb_ConnWork.SelectViewByAdmin(20,1,search);
            
			   // The count is read from search.RecordCount after SelectViewByAdmin, not from the
			   // returned DataSet.
			   return search.RecordCount.ToString();

		   }
		   #endregion
	}
}

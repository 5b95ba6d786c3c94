/*
 * Links legal texts to an existing proceeding whose id comes from the PR_ID query string. On first
 * load it shows the proceeding name and fills the category list. The image button searches texts
 * by category and title and loads the results into lbxcontent. Submit2 saves the ids posted in
 * selectedContent as TB_PROCEEDLAW rows, then redirects to ProceedLawInfo.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using Common;
namespace Admin.ProceedingManager
{
	/// <summary>
	/// 添加和事项有关的法律依据类
	/// </summary>
	public class ProceedingLawAdd : ParentPage
	{
        #region 页面中控件的定义
       
        /// <summary>
        /// Shows the proceeding name, which is also saved into each link row as PR_NAME.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txt_procName;
        protected System.Web.UI.WebControls.DropDownList ddl_category;
        protected System.Web.UI.WebControls.ListBox lbxcontent;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.HtmlControls.HtmlInputText title;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit2;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
        #endregion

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
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Submit2.ServerClick += new System.EventHandler(this.Submit2_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        /// <summary>
        /// 设置皮肤SkinPath属性
        /// </summary>
        protected string SkinPath
        {
            get { 
                return this.Skin;
            }
            set { 
                Skin=value;}
            
        }
      
        /// <summary>
        /// 页面加载方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!IsPostBack)
            {
                // Without a non-empty PR_ID nothing is bound, and that includes the category list.
                if(Request.QueryString["PR_ID"]!=null&&Request.QueryString["PR_ID"]!="")
                {
                    string PR_ID=Request.QueryString["PR_ID"].ToString();  
                    
                    DataAccess.DAOWeb_TB_PROCEEDING daotbProc=new DAOWeb_TB_PROCEEDING();
                    DataSet ds=daotbProc.GetProcByPR_IDFromprocTable(PR_ID);
                    if(PublicMethod.isDSExists(ds))
                        txt_procName.Text=ds.Tables[0].Rows[0]["PR_NAME"].ToString();

                    DataAccess.DAOWeb_TB_SUBJECT daotbSubject=new DAOWeb_TB_SUBJECT();
                    DataSet ds1=daotbSubject.GetcategoryFromTB_SUBJECT();
                    PublicMethod.DataBindDDL(ddl_category,ds1,"sj_name","sj_id");
                    // The inserted entry has both text and value "所有". ImageButton1_Click treats
                    // that as no category filter.
                    ddl_category.Items.Insert(0,"所有");
                    
                }
            }            
        }

        #region 辅助函数
        /// <summary>
        /// 获取content表中sj_id和ct_title字段的值．通过StoreProc
        /// </summary>
        /// <param name="selectValue"></param>
        /// <param name="key"></param>
        private void GetlbxcontentDS(string selectValue,string key)
        {
            DAOWeb_TB_SUBJECT daotbSubject=new DAOWeb_TB_SUBJECT();
            // Binds only when rows come back; an empty result leaves the previous list items in
            // place.
            DataSet ds= daotbSubject.GetTitleSj_idFromTB_SUBJECT(selectValue,key);
            if(PublicMethod.isDSExists(ds))
            {
                lbxcontent.DataSource=ds;
                lbxcontent.DataTextField="ct_title";
                lbxcontent.DataValueField="ct_id";
                lbxcontent.DataBind();
            }
        }
        #endregion
        /// <summary>
        /// 查找符合条件的法律依据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The four cases come down to one call: "所有" becomes an empty category, and the title
            // is passed as typed. For example, category "所有" with title "law" calls
            // GetlbxcontentDS("", "law").
            string selectValue=ddl_category.SelectedValue;
            if((this.title.Value!="") &&(selectValue!="所有")) GetlbxcontentDS(selectValue,this.title.Value);
            if((this.title.Value=="")&&(selectValue!="所有")) GetlbxcontentDS(selectValue,"");
            if((this.title.Value!="")&&(selectValue=="所有")) GetlbxcontentDS("",this.title.Value);
            if((this.title.Value=="")&&(selectValue=="所有")) GetlbxcontentDS("","");   

        }
        /// <summary>
        /// 处理用户提交的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Submit2_ServerClick(object sender, System.EventArgs e)
        {
            int succeed=0;
            // PR_ID must be present and must be an integer; this conversion runs outside the try
            // block.
            int PR_ID=Convert.ToInt32(Request.QueryString["PR_ID"].ToString());
            DataCommon.DTOWeb_TB_PROCEEDLAW dtoWebtbProceedlaw=new DTOWeb_TB_PROCEEDLAW();
            DataAccess.DAOWeb_TB_PROCEEDLAW daotbProceedlaw=new DAOWeb_TB_PROCEEDLAW();

            //此页面有一个Hidden的(html)控件. 
            dtoWebtbProceedlaw.PR_ID=PR_ID;
            dtoWebtbProceedlaw.PR_NAME=this.txt_procName.Text;

            try
            {
                // selectedContent is a semicolon list of content ids. "7;" becomes "7 " and is
                // inserted once, while "7;9;" inserts 7 and 9 and skips the empty tail. An empty
                // value fails Convert.ToDecimal, which lands in the catch and leads to the failure
                // alert.
                string selectedContentValue=Request.Params["selectedContent"].ToString();
                //保存已选的法律
                if(selectedContentValue.IndexOf(";")==selectedContentValue.LastIndexOf(";"))
                {
                    selectedContentValue=selectedContentValue.Replace(";"," ");
                    dtoWebtbProceedlaw.CONTENTID=Convert.ToDecimal(selectedContentValue);
                    daotbProceedlaw.insertTB_PROCEEDLAW(dtoWebtbProceedlaw);
                }
                else
                {
                    string[] arrySelValue=selectedContentValue.Split(";".ToCharArray());
                    for(int i=0;i<arrySelValue.Length-1;i++)
                    {
                        dtoWebtbProceedlaw.CONTENTID=Convert.ToDecimal(arrySelValue[i].ToString());
                        daotbProceedlaw.insertTB_PROCEEDLAW(dtoWebtbProceedlaw);
                    }

                }

                succeed=1;

            }
            catch(Exception myex)
            {
                succeed=-1;
            }
            
            // On success the browser goes to the law list for this proceeding; any exception in
            // the inserts shows the alert instead.
            if(succeed==1)
                Response.Redirect("ProceedLawInfo.aspx?pr_id="+PR_ID);
            else 
                AlertMessage("添加失败");

        }

		

	}
	
}

/*
 * Builds a new proceeding (事项) from the add form, saves it with its related rows and then
 * generates static HTML for it. On first load Page_Load fills the list boxes and dropdowns, and
 * for non-admins it locks both department pickers to the session's department. Submit1_ServerClick
 * calls AddProcFromPage, which inserts the main record and reads back its new id. That id is then
 * used for the common-work links, the extension row and both sets of uploaded attachments.
 * AddProcFromPage also fills the shared dtoWeb_Service field, which CreateHtml reads, so
 * CreateHtml only makes sense after a successful add.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using Common;
using System.Configuration;
using Beyondbit.CService.WebControls.UploadControl;
using System.IO;
using System.Web.SessionState;

namespace Admin.ProceedingManager
{
    /// <summary>
    /// 添加事项类
    /// </summary>
    public class ProceedingAdd : ParentPage
    {
        /// <summary>
        /// Shared by AddProcFromPage and CreateHtml. AddProcFromPage fills in the sort name,
        /// department, proceeding id and the raw common-work id list, and CreateHtml adds the work
        /// name for each id before passing it to the HTML generator. ASP.NET creates a new page
        /// instance for each request, so these values last for one submit only.
        /// </summary>
        DataCommon.DTOWeb_Service dtoWeb_Service = new DataCommon.DTOWeb_Service();

        #region 页面中控件的定义

        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.TextBox txt_ProcName;
        protected System.Web.UI.WebControls.TextBox txt_ProcDeptName;
        protected System.Web.UI.WebControls.TextBox txt_ProctimeLimit;
        /// <summary>
        /// LbxO1 and LbxO2 list the two sets of common works that can be chosen. LbxSel is never
        /// read on the server; the selection reaches AddProcFromPage through the posted getSork
        /// value.
        /// </summary>
        protected System.Web.UI.WebControls.ListBox LbxO1;
        protected System.Web.UI.WebControls.ListBox LbxSel;
        protected System.Web.UI.WebControls.ListBox LbxO2;
        /// <summary>
        /// ddl_people and ddl_company both get a "不限" entry at index 0. AddProcFromPage uses the
        /// company value only when ddl_people is left on that entry.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddl_people;
        protected System.Web.UI.WebControls.DropDownList ddl_company;
        protected System.Web.UI.WebControls.DropDownList ddl_SortWork;
        
        protected System.Web.UI.WebControls.TextBox txt_tel;
        /// <summary>
        /// 语言类型
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rtbEnglish;
       ///<summary>
       ///事项类型
       /// </summary>
        protected System.Web.UI.WebControls.RadioButton rtbType1;
        /// <summary>
        /// Together with rtbType1, these four radios map to PR_PROKIND "0" to "3" in
        /// AddProcFromPage.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rtbType2;
        protected System.Web.UI.WebControls.RadioButton rtbType3;
        protected System.Web.UI.WebControls.RadioButton rtbType4;
        /// <summary>
        /// 事项属性
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rtbAttriblt1;
        protected System.Web.UI.WebControls.RadioButton rtbAttriblt3;
        protected System.Web.UI.WebControls.RadioButton RadioButton5;
        protected System.Web.UI.WebControls.TextBox txt_Procurl;
        protected System.Web.UI.WebControls.TextBox txt_procapid;//事项的apid

        //--------------功能设置---------------------
        protected System.Web.UI.WebControls.TextBox Textbox5;
        protected System.Web.UI.WebControls.TextBox Textbox9;
        protected System.Web.UI.WebControls.TextBox Textbox10;
        protected System.Web.UI.WebControls.TextBox Textbox11;
        protected System.Web.UI.WebControls.TextBox Textbox12;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
        protected System.Web.UI.WebControls.TextBox txt_procworkonlineurl;//在线办事接口
        protected System.Web.UI.WebControls.TextBox txt_procstatesearchurl;//办件查询接口
        protected System.Web.UI.WebControls.TextBox txtContent1;
        protected System.Web.UI.WebControls.TextBox txtContent2;
        protected System.Web.UI.WebControls.DropDownList DropDownList4;

        //---------------------------------------
        protected System.Web.UI.WebControls.DropDownList ddl_dept1;
        protected System.Web.UI.WebControls.DropDownList ddl_dept2;
        /// <summary>
        /// AddProcFromPage reads this posted value by name and drops its first nine characters;
        /// what remains is a semicolon-separated list of common-work ids.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden getSork;
        protected System.Web.UI.WebControls.CheckBox cbx_pr_isaccept;
        protected System.Web.UI.WebControls.CheckBox cbx_pr_isSchedule;
        protected System.Web.UI.WebControls.CheckBox cbx_isInvestor;
        protected System.Web.UI.WebControls.CheckBox cbx_isTravel;
        protected System.Web.UI.WebControls.CheckBox cbx_isCommon;
        protected System.Web.UI.WebControls.CheckBox cbx_Ispublic;//是否公开
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton Selectbutton2;
        protected System.Web.UI.HtmlControls.HtmlTableRow dept1;
        protected System.Web.UI.HtmlControls.HtmlTableRow dept2;
        protected System.Web.UI.WebControls.TextBox Textbox1;
        /// <summary>
        /// When rtbChina is checked PR_LANGUAGE is "0"; otherwise it is "1".
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rtbChina;
        protected System.Web.UI.WebControls.CheckBox cbxjqgz;
        #endregion
        /// <summary>
        /// Must hold numeric text, because AddProcFromPage converts it with Convert.ToDecimal; the
        /// same applies to txt_PR_BROWSENUM below.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txt_PR_SEQUENCE; //办理顺序号
        protected System.Web.UI.WebControls.TextBox txt_PR_BROWSENUM;  //浏览次数

        /// <summary>
        /// Files from this control are saved with PA_PATH "0" and validated as one batch by
        /// CheckUploadFile. Files from MultiFileUpload1 get PA_PATH "1" and are checked one at a
        /// time.
        /// </summary>
        protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload Multifileupload2;

       /// <summary>
       /// 这里是设置在线办事时，需要使用的权限
       /// </summary>
        protected DropDownList DropDownList2;
       /// <summary>
       /// 设置皮肤SkinPath属性
       /// </summary>
        protected string SkinPath
        {
            // Reads and writes the Skin value inherited from ParentPage, so both names refer to
            // the same setting.
            get { 
               return this.Skin;
            }
            set { 
                Skin=value;}
            
        }

        /// <summary>
        /// 页面的Load事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
           
            // Bound items are kept in view state across postbacks, so binding only on the first
            // load preserves the user's selections when the form is submitted.
            if (!IsPostBack)
            {
                if (IsAdmin()) //管理员在添加时，可以默认所有权限
                {
                                       
                    SelectButton1.Enabled = true;
                    Selectbutton2.Enabled = true;
                    
                }
                else
                {
                    // Non-admins get both selectors disabled and preset to the session department.
                    // Session["DeptName"] and Session["orgDn"] must be set, or ToString throws.
                    // AddProcFromPage reads the session values again, so what is displayed here is
                    // not what gets stored.
                    SelectButton1.Enabled = false;
                    Selectbutton2.Enabled = false;

                    SelectButton1.Readonly = true;
                    Selectbutton2.Readonly = true;
                    SelectButton1.SelectedText = Session["DeptName"].ToString();
                    SelectButton1.SelectedValue = Session["orgDn"].ToString();
                    Selectbutton2.SelectedText = Session["DeptName"].ToString();
                    Selectbutton2.SelectedValue = Session["orgDn"].ToString();
                    
                    
                }
                 LbxO1Bind();
                 LbxO2Bind();
                 TbfuPeopleBind();
                 TbfuComoanyBind();
                 SortWorkBind();

                // Client handlers are attached only after the lists are bound.
                addAttributes();
            }
          
        }
        /// <summary>
        /// 该方法用来绑定可供选择的通用项目--库1，form初始化时调用
        /// </summary>
        private void LbxO1Bind()
        {
            //获取所有通用项目的ds[库1]             
            DataSet ds=DAOWeb_TB_COMMONWORK.GetO1Ds();
            // Each item shows cw_name and uses cw_id as its value; LbxO2Bind does the same for the
            // second set.
            PublicMethod.DateBindListBox(LbxO1,ds,"cw_name","cw_id");
        }
        private void LbxO2Bind()
        {
            
            DataSet ds=DAOWeb_TB_COMMONWORK.GetO2Ds();
            PublicMethod.DateBindListBox(LbxO2,ds,"cw_name","cw_id");

        }
        private void TbfuPeopleBind()
        {
            DataAccess.DAOWeb_TB_USERKIND daotbFwPeople=new DAOWeb_TB_USERKIND() ;
            DataSet dsp=daotbFwPeople.GetTbfwPepoleFromTB_USERKIND();
            PublicMethod.DataBindDDL(ddl_people,dsp,"uk_name","uk_id");
            // Inserting a plain string makes both the text and the value "不限". AddProcFromPage
            // checks SelectedIndex rather than this value.
            ddl_people.Items.Insert(0,"不限");

        }
        private void TbfuComoanyBind()
        {
            DataAccess.DAOWeb_TB_USERKIND daotbFwCommany=new DAOWeb_TB_USERKIND() ;            
            DataSet dsc=daotbFwCommany.GetTbfwCommanyFromTB_USERKIND();
            PublicMethod.DataBindDDL(ddl_company,dsc,"uk_name","uk_id");
            ddl_company.Items.Insert(0,"不限");

        }

        private void SortWorkBind()
        {
            DataAccess.DAOWeb_TB_SORTWORK sortwork=new DAOWeb_TB_SORTWORK();
            DataSet ds=sortwork.GetAllSortDs();
            PublicMethod.DataBindDDL(ddl_SortWork,ds,"SW_NAME","SW_ID");
            // Index 0 is the prompt entry, and its value and text are both "请选择".
            ddl_SortWork.Items.Insert(0,"请选择");
        }
         private void addAttributes()
        {
           
                        // Double-clicking either source list calls the page script SelectOne, and
                        // double-clicking LbxSel calls DelOne. Hovering over LbxO1, LbxO2 or
                        // LbxSel shows divObj1, divObj3 or divObj2 respectively, and leaving the
                        // list hides it again.
                        LbxO1.Attributes.Add("ondblclick","SelectOne();");
            LbxO1.Attributes.Add("onmouseover","divObj1.style.visibility='visible';");
            LbxO1.Attributes.Add("onmouseout","divObj1.style.visibility='hidden';");
            LbxO2.Attributes.Add("ondblclick","SelectOne();");
            LbxO2.Attributes.Add("onmouseover","divObj3.style.visibility='visible'");
            LbxO2.Attributes.Add("onmouseout","divObj3.style.visibility='hidden'");
            LbxSel.Attributes.Add("ondblclick","DelOne();");
            LbxSel.Attributes.Add("onmouseover","divObj2.style.visibility='visible';");
            LbxSel.Attributes.Add("onmouseout","divObj2.style.visibility='hidden';");

        }
        /// <summary>
        /// 检查上传的附件是否符合要求
        /// </summary>
        /// <param name="up"></param>
        /// <returns></returns>
        private bool CheckUploadFile(int parmId,MultiFileUpload up)
        {
            // Returns true when there are no files or when every file passes. On the first failing
            // file it shows an alert that redirects to proceedingModify.aspx for parmId and
            // returns false, and later files are not checked.
            bool IsExists=false;

            if(up.Files.Count>0)
            {
                // allowExtensions is a comma list that is compared exactly against the
                // Path.GetExtension result. That result keeps the leading dot and is lowercased
                // here, so for "Form.DOC" the list must contain ".doc" with no spaces around it.
                // An empty setting rejects every file.
                string extNames=ConfigurationSettings.AppSettings["allowExtensions"];
                for(int i=0;i<up.Files.Count;i++)
                {
                    bool flag=false;					
                    string extName=Path.GetExtension(up.Files[i].FileName).ToLower();

                    if(extNames!="")
                    {
                        string[] strExtNames=extNames.Split(',');
                        foreach(string t in strExtNames)
                            if(t == extName)
                                flag=true;
                    }

                    if(!flag)//不允许上传
                    {
                        IsExists = false;
                        AlertMessage("样表格式不准确!请重新上传附件","proceedingModify.aspx?pr_id="+parmId,false);
                        return IsExists;
                    }
                    else
                    {
                        //检查文件大小
                        string MaxSize=ConfigurationSettings.AppSettings["MaxSize"];
                        // MaxSize is a byte count parsed for each file. Because the test is
                        // strictly greater-than, a file of exactly MaxSize bytes passes.
                        if(up.Files[i].ContentLength>Int32.Parse(MaxSize))
                        {
                            IsExists = false;
                            AlertMessage("样表大小超出限制!请重新上传附件","proceedingModify.aspx?pr_id="+parmId,false);
                            return IsExists;
                        }
                        else if(flag) IsExists = true;
                    }
                }
            }
            else
            {
                IsExists = true;
            }

            return IsExists;
        }

 
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent hooks up Submit1 and Page_Load before base.OnInit runs the rest of
        /// initialisation.
        /// </summary>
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
            this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// 这个方法用来获取表单填写的数据，存入数据库
        /// 当为-1时为添加失败
        /// </summary>

        private int AddProcFromPage()
        {
            // Builds four DTOs from the form. Returns 1 on success, or -1 when the main insert
            // returns no row or when an extension or attachment insert throws.
            DataCommon.DTOWeb_TB_PROCEEDING dtoWebtbProceeding=new DataCommon.DTOWeb_TB_PROCEEDING();
            DataCommon.DTOWeb_TB_PROCEEDINGATTACH dtoWebtbProcattach=new DataCommon.DTOWeb_TB_PROCEEDINGATTACH();
            DataCommon.DTOWeb_TB_PROCEEDINGEX dtoWebtbProcEx=new DataCommon.DTOWeb_TB_PROCEEDINGEX();
            DataCommon.DTOWeb_TB_COMMONPROCEED dtoWebtbCommonProc=new DataCommon.DTOWeb_TB_COMMONPROCEED();

            dtoWebtbProceeding.PR_TIME=System.DateTime.Now.ToString();
            dtoWebtbProceeding.PR_NAME=this.txt_ProcName.Text;
            // The time limit must be numeric, because Convert.ToDecimal throws on empty or
            // non-numeric text before any database write happens.
            dtoWebtbProceeding.PR_TIMELIMIT=Convert.ToDecimal(this.txt_ProctimeLimit.Text);    
            dtoWebtbProcEx.PE_DEPT=this.txt_ProcDeptName.Text;
            // When ddl_people is on its "不限" entry (index 0), the company choice is used instead.
            // For example, people at index 0 and company value 5 gives UK_ID "5". If both are on
            // "不限", the company's value "不限" is stored.
            dtoWebtbProceeding.UK_ID=this.ddl_people.SelectedIndex==0?this.ddl_company.SelectedValue:this.ddl_people.SelectedValue;
            dtoWebtbProceeding.SW_ID=this.ddl_SortWork.SelectedValue;
            // The sort name goes into dtoWeb_Service for CreateHtml, not into the proceeding row.
            dtoWeb_Service.Viretyname=this.ddl_SortWork.SelectedItem.Text;

            dtoWebtbProcEx.PE_TEL=txt_tel.Text;
            // For admins these values come from the pickers. The check below replaces all three
            // with session values for everyone else, so the posted state of the disabled pickers
            // has no effect.
            string deptValue=SelectButton1.SelectedValue;
            string deptText=SelectButton1.SelectedText;
            string deptExtValue=Selectbutton2.SelectedValue;
            if(!IsAdmin()) //非管理员只能添加本部门的事项
            {
                deptValue=Session["orgDn"].ToString();
                deptText=Session["DeptName"].ToString();
                deptExtValue=Session["orgDn"].ToString();
            }
            // Department ids must parse as decimals. The same id is also kept as text in
            // dtoWeb_Service for the HTML generator.
            dtoWebtbProceeding.DT_ID=Convert.ToDecimal(deptValue);
            dtoWebtbProceeding.DT_NAME=deptText;
            dtoWeb_Service.Govname=deptText;
            dtoWeb_Service.Dt_id=deptValue;
            dtoWebtbProceeding.DT_IDEXT=Convert.ToDecimal(deptExtValue);
 
            dtoWebtbProceeding.PR_LANGUAGE=rtbChina.Checked?"0":"1"; 
            dtoWebtbProceeding.PR_JQGZ=cbxjqgz.Checked?"1":"0"; 
            // Each checked radio overwrites PR_PROKIND in turn. If none is checked, the DTO keeps
            // its own initial value.
            if(rtbType1.Checked)//radio1
            {   
                dtoWebtbProceeding.PR_PROKIND="0";//行政许可
            }  
    
            if(rtbType2.Checked)//radio2
            {   
                dtoWebtbProceeding.PR_PROKIND="1";//行政处罚
            }        
    
            if(rtbType3.Checked)//radio3
            {   
                dtoWebtbProceeding.PR_PROKIND="2";//行政强制
            }        
    
            if(rtbType4.Checked)//radio4
            {   
                dtoWebtbProceeding.PR_PROKIND="3";//一般办事
            }        
 
            // Unchecked boxes leave these fields as they are on the fresh DTO rather than setting
            // them to zero. PR_ISPUBLIC below, by contrast, is set either way.
            if(this.cbx_pr_isaccept.Checked)
                dtoWebtbProceeding.PR_ISACCEPT="1";//是否受理
            if(this.cbx_pr_isSchedule.Checked)           
                dtoWebtbProceeding.PR_ISSCHEDULE="1";//是否收取费用
             if(this.cbx_isInvestor.Checked)           
                dtoWebtbProcEx.PE_ISINVESTOR=Convert.ToDecimal(1);//是否办理投资项目
             if(this.cbx_isTravel.Checked)           
                dtoWebtbProcEx.PE_ISTRAVEL=Convert.ToDecimal(1);//是否出国办事项目
            if(this.cbx_isCommon.Checked)           
                 dtoWebtbProcEx.PE_ISCOMMON=Convert.ToDecimal(1);

            //进行其他方面的设置
            dtoWebtbProceeding.PR_URL=this.txt_Procurl.Text; //事项的URL
            dtoWebtbProceeding.PR_APID=this.txt_procapid.Text;//事项的apid
            dtoWebtbProceeding.PR_WORKONLINE_URL=this.txt_procworkonlineurl.Text;//在线办事接口
            dtoWebtbProceeding.PR_STATESEARCH_URL=this.txt_procstatesearchurl.Text;//办件查询接口
            // The browse count and the sequence number must also be numeric text.
            dtoWebtbProceeding.PR_BROWSENUM=Convert.ToDecimal(this.txt_PR_BROWSENUM.Text);//浏览次数
            if(cbx_Ispublic.Checked)
                dtoWebtbProceeding.PR_ISPUBLIC=Convert.ToDecimal(1);//是否公开
            else
                dtoWebtbProceeding.PR_ISPUBLIC=Convert.ToDecimal(0);

            dtoWebtbProceeding.PR_SEQUENCE=Convert.ToDecimal(this.txt_PR_SEQUENCE.Text);//办理的顺序号

            dtoWebtbProceeding.DT_CONTENT=this.txtContent.Text;
            dtoWebtbProceeding.PR_SUMMARIZE=this.txtContent1.Text;
            dtoWebtbProceeding.PR_NOTICE=this.txtContent2.Text;

			DAOWeb_TB_PROCEEDING daotbProc=new DAOWeb_TB_PROCEEDING();
            // The first cell of the returned DataSet is read as the new proceeding id. If no row
            // comes back, the add reports -1 and no related rows are written.
            DataSet ds_tbProc=daotbProc.insertTB_PROCEEDING(dtoWebtbProceeding);

            int prid;
			if(PublicMethod.isDSExists(ds_tbProc)) //对其他附属的表进行修改
            {                   

                prid=int.Parse(ds_tbProc.Tables[0].Rows[0][0].ToString());
                
                /*保存*/									
                DAOWeb_TB_COMMONPROCEED daotbCommonProc=new DAOWeb_TB_COMMONPROCEED();
                dtoWebtbCommonProc.PR_ID=prid;				
                dtoWeb_Service.Pr_id=System.Convert.ToString(prid);
                // The last nine characters are kept by dropping the first nine; what remains is
                // the id list. It is also stored raw in dtoWeb_Service.Cw_id for CreateHtml. A
                // value shorter than nine characters makes Remove throw.
                string strCwid = Request.Params["getSork"].ToString().Remove(0,9);
                dtoWeb_Service.Cw_id =strCwid;

                //保存在线办事中选择的事项                
                if(strCwid.IndexOf(";")==strCwid.LastIndexOf(";"))
                {
                    // This branch handles zero or one semicolon. "12;" becomes "12 ", which
                    // int.Parse accepts despite the trailing space, while "" or ";" ends up blank
                    // and inserts nothing.
                    strCwid=strCwid.Replace(";"," ");
                    if(strCwid.Trim()!="")
                    {
                        dtoWebtbCommonProc.CW_ID=int.Parse(strCwid);
                        daotbCommonProc.insertTB_COMMONPROCEED(dtoWebtbCommonProc);
                    }

                }
                else
                {
                    // Several ids, such as "12;15;", split into "12", "15" and a trailing empty
                    // entry, which the Length-1 loop bound skips. Each id gets its own row,
                    // written from the same reused DTO.
                    string[] arrySelValue=strCwid.Split(";".ToCharArray());
                    for(int i=0;i<arrySelValue.Length-1;i++)
                    {
                        dtoWebtbCommonProc.CW_ID=int.Parse(arrySelValue[i].ToString());
                        daotbCommonProc.insertTB_COMMONPROCEED(dtoWebtbCommonProc);
                    }
                }

                /*保存*/   
                DAOWeb_TB_PROCEEDINGEX daotbProEx1=new DAOWeb_TB_PROCEEDINGEX();
                dtoWebtbProcEx.PR_ID=prid;
				// If the extension insert throws, the add ends with -1. By this point the
				// proceeding and common-work rows have already been written.
				try
                {
                    daotbProEx1.insertTB_PROCEEDINGEX(dtoWebtbProcEx);
                }
                catch(Exception myex)
                {
                    return -1;

                }
                /*保存*/
                if(this.MultiFileUpload1.Files.Count>0)
                {
                    //检查附件是否存在
                    bool IsExist=false;
                    // Each file is checked on its own. A wrong extension or size registers an
                    // alert script that sends the browser to proceedingModify.aspx for the new id,
                    // and the loop moves on, so the valid files are still saved.
                    for(int i=0;i<this.MultiFileUpload1.Files.Count;i++)
                    {
                        IsExist=false;
                        string extName=Path.GetExtension(this.MultiFileUpload1.Files[i].FileName).ToLower();
                        string extNames=ConfigurationSettings.AppSettings["allowExtensions"];
                        if(extNames!="")
                        {
                            string[] strExtNames=extNames.Split(',');
                            foreach(string t in strExtNames)
                                if(t == extName)
                                    IsExist = true;
                        }

                        if(!IsExist)
                        {
                            this.Page.RegisterStartupScript("","<script   language=JavaScript>window.alert('附件格式不准确!请重新上传附件');window.location='proceedingModify.aspx?pr_id="+prid+"'</script>");
                        }
                        else
                        {
                            dtoWebtbProcattach.PR_ID = prid;
                            //去除路径信息
                            dtoWebtbProcattach.PA_FILENAME = new Common.PublicMethod().Split(this.MultiFileUpload1.Files[i].FileName);
                            dtoWebtbProcattach.PA_CONTENTSIZE=this.MultiFileUpload1.Files[i].ContentLength;

                            //检查文件大小
                            string MaxSize=ConfigurationSettings.AppSettings["MaxSize"];
                                                        if(dtoWebtbProcattach.PA_CONTENTSIZE>Int32.Parse(MaxSize))
                            {
                                this.Page.RegisterStartupScript("","<script   language=JavaScript>window.alert('附件大小超出限制!请重新上传附件');window.location='proceedingModify.aspx?pr_id="+prid+"'</script>");
                            }
                            else 
                            {
                                dtoWebtbProcattach.PA_CONTENTTYPE=this.MultiFileUpload1.Files[i].ContentType;
                                //去除路径信息
                                string strTmp=this.MultiFileUpload1.Files[i].FileName;
                                // The name part is the text after the last backslash, up to the
                                // first dot. For example, "C:\docs\form.v2.doc" gives PA_NAME
                                // "form".
                                strTmp=strTmp.Substring(strTmp.LastIndexOf("\\")+1);
                                strTmp=strTmp.Substring(0,strTmp.IndexOf("."));
                                dtoWebtbProcattach.PA_NAME=strTmp;
                                dtoWebtbProcattach.PA_UPLOADTIME=System.DateTime.Now;
                                dtoWebtbProcattach.PA_PATH="1";
                                // The whole upload is read into one byte array sized by
                                // ContentLength and kept on the DTO as PA_CONTENT. The DTO is
                                // reused for every file, and each field is overwritten per file.
                                Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
                                int intLen = MultiFileUpload1.Files[i].PostedFile.ContentLength;
                                byte[] inData = new byte[intLen];
                                stream.Read(inData,0,intLen);
                                dtoWebtbProcattach.PA_CONTENT=inData;
                                DAOWeb_TB_PROCEEDINGATTACH daoTb_ProcAttach=new DAOWeb_TB_PROCEEDINGATTACH();
                               
                                try
                                {
                                    daoTb_ProcAttach.insertTB_PROCEEDINGATTACH(dtoWebtbProcattach);
                                }
                                catch(Exception myex)
                                {
                                    return -1;
                                }
                            }

                        }
                    }

                }

                if(this.Multifileupload2.Files.Count>0)    //办事指南附件
                {
                    // A fresh DTO keeps values from the first set out of these rows.
                    // CheckUploadFile checks the whole batch before any file is saved; if the
                    // check fails, every file here is skipped while the add still returns 1.
                    dtoWebtbProcattach=new DataCommon.DTOWeb_TB_PROCEEDINGATTACH();
                    if(CheckUploadFile(prid,this.Multifileupload2))
                    {
                        for(int i=0;i<this.Multifileupload2.Files.Count;i++)
                        {
                            dtoWebtbProcattach.PR_ID = prid;
                            //去除路径信息
                            dtoWebtbProcattach.PA_FILENAME = new Common.PublicMethod().Split(this.Multifileupload2.Files[i].FileName);
                            dtoWebtbProcattach.PA_CONTENTSIZE=this.Multifileupload2.Files[i].ContentLength;
                            dtoWebtbProcattach.PA_CONTENTTYPE=this.Multifileupload2.Files[i].ContentType;
                            //去除路径信息
                            string strTmp=this.Multifileupload2.Files[i].FileName;
                            strTmp=strTmp.Substring(strTmp.LastIndexOf("\\")+1);
                            strTmp=strTmp.Substring(0,strTmp.IndexOf("."));
                            dtoWebtbProcattach.PA_NAME=strTmp;
                            dtoWebtbProcattach.PA_UPLOADTIME=System.DateTime.Now;
                            // PA_PATH "0" marks files from this second control.
                            dtoWebtbProcattach.PA_PATH="0";
                            Stream stream = Multifileupload2.Files[i].PostedFile.InputStream;
                            int intLen = Multifileupload2.Files[i].PostedFile.ContentLength;
                            byte[] inData = new byte[intLen];
                            stream.Read(inData,0,intLen);
                            dtoWebtbProcattach.PA_CONTENT=inData;
                            DAOWeb_TB_PROCEEDINGATTACH daoTb_ProcAttach=new DAOWeb_TB_PROCEEDINGATTACH();
                            try
                            {
                                daoTb_ProcAttach.insertTB_PROCEEDINGATTACH(dtoWebtbProcattach);
                            }
                            catch(Exception myex)
                            {
                                return -1;
                            }
                        }
                    }
                }

                return 1;
            }
            else
            {
                return -1;
            }
          
        }

        private void CreateHtml()
        {            
            // Reads the id list that AddProcFromPage stored, so this must run after a successful
            // add. It applies the same split rule as AddProcFromPage: zero or one semicolon versus
            // several.
            string strCwid = dtoWeb_Service.Cw_id;

            DAOWeb_TB_COMMONWORK com_work = new DAOWeb_TB_COMMONWORK();
            
            if(strCwid.IndexOf(";")==strCwid.LastIndexOf(";"))
            {
                strCwid=strCwid.Replace(";"," ");
                // The single id is looked up with its trailing space and then stored trimmed. Ids
                // that are not found in the common-work table generate nothing.
                DataSet common_ds = com_work.GetCWorkByCW_ID(strCwid);               
                if(common_ds.Tables[0].Rows.Count>0)
                {
                    dtoWeb_Service.Cw_id = strCwid.Trim();
                    dtoWeb_Service.Name = common_ds.Tables[0].Rows[0]["cw_name"].ToString();
                    // Each call passes dtoWeb_Service with Cw_id and Name set for one work,
                    // together with the department, sort and proceeding values set earlier.
                    Common.HtmlCreateSerivice.CreateSingelHtml.CreateSingelList(dtoWeb_Service);
                }
                
            }
            else
            {
                string[] arrySelValue=strCwid.Split(";".ToCharArray());
                for(int i=0;i<arrySelValue.Length-1;i++)
                {
                    DataSet common_ds = com_work.GetCWorkByCW_ID(arrySelValue[i].ToString());
                    if(common_ds.Tables[0].Rows.Count>0)
                    {
                        dtoWeb_Service.Cw_id = arrySelValue[i].ToString();
                        dtoWeb_Service.Name = common_ds.Tables[0].Rows[0]["cw_name"].ToString();
                        Common.HtmlCreateSerivice.CreateSingelHtml.CreateSingelList(dtoWeb_Service);
                    }
                }
            }
        }

        /// <summary>
        /// 提交添加的事项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Submit1_ServerClick(object sender, System.EventArgs e)
        {
            int succeed;
            succeed=AddProcFromPage();
           // Only a result of 1 generates HTML and runs the page script GoToNextPage with the add
           // and list pages. A result of -1 shows an alert and stays on this page.
           if(succeed==1)
           {
               CreateHtml();
               this.Page.RegisterStartupScript("gg","<script language=javascript>GoToNextPage('proceedingAdd.aspx','proceedingList.aspx');</script>");
           }else AlertMessage("添加失败");

        }
    }
}

/*
 * Edits an existing proceeding record chosen by the pr_id query string. On the first request,
 * Page_Load locks or unlocks the two organisation selectors, fills the list boxes and drop-downs
 * from lookup tables, and then loads the record into the controls. It loads the record's linked
 * common-work items, department details and attachments too. On submit, UpdateProcFromPage writes
 * the proceeding row, replaces its common-work links, updates the department row, deletes ticked
 * attachments and inserts new uploads. It returns 1 or -1. Only after a 1 does CreateHtml rebuild
 * the static pages, reading the Pr_id and Cw_id that the update left in dtoWeb_Service.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using Common;
using DataBase;
using System.Xml.Serialization;
using DataCommon;
using System.IO;

namespace Admin.ProceedingManager
{
	/// <summary>
	/// proceedingModify 的摘要说明。
	/// </summary>
	public class proceedingModify : ParentPage
	{
        protected System.Web.UI.WebControls.TextBox txt_ProcName;
        protected System.Web.UI.WebControls.TextBox txt_ProcDeptName;
        protected System.Web.UI.WebControls.TextBox txt_ProctimeLimit;
        protected System.Web.UI.WebControls.ListBox LbxO1;
        protected System.Web.UI.WebControls.ListBox LbxSel;
        protected System.Web.UI.WebControls.ListBox LbxO2;
        protected System.Web.UI.WebControls.DropDownList ddl_people;
        protected System.Web.UI.WebControls.DropDownList ddl_company;
        protected System.Web.UI.WebControls.DropDownList ddl_SortWork;
        protected System.Web.UI.WebControls.TextBox txt_tel;
        protected System.Web.UI.WebControls.RadioButton rtbChina;
        protected System.Web.UI.WebControls.RadioButton rtbEnglish;
        protected System.Web.UI.WebControls.RadioButton rtbType1;
        protected System.Web.UI.WebControls.RadioButton rtbType2;
        protected System.Web.UI.WebControls.RadioButton rtbType3;
        protected System.Web.UI.WebControls.RadioButton rtbType4;
        protected System.Web.UI.WebControls.RadioButton rbtOnline1;
        protected System.Web.UI.WebControls.RadioButton rbtOnline2;
        protected System.Web.UI.WebControls.RadioButton rtbAttriblt1;
        protected System.Web.UI.WebControls.RadioButton rtbAttriblt3;
        protected System.Web.UI.WebControls.TextBox txt_Procurl;
        protected System.Web.UI.WebControls.TextBox txt_procapid;
        protected System.Web.UI.WebControls.TextBox txt_procworkonlineurl;
        protected System.Web.UI.WebControls.TextBox txt_procstatesearchurl;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.TextBox txtContent1;
        protected System.Web.UI.WebControls.TextBox txtContent2;
        protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
        protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload Multifileupload2;
        protected System.Web.UI.WebControls.RadioButton rtbAttriblt5;
        /// <summary>
        /// Hidden input whose posted value UpdateProcFromPage reads through
        /// Request.Params["getSork"], not through this control's Value.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden getSork;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
        protected System.Web.UI.HtmlControls.HtmlTable pubattach;
        protected System.Web.UI.WebControls.CheckBox cbx_pr_isaccept;
        protected System.Web.UI.WebControls.CheckBox cbx_pr_isSchedule;
        protected System.Web.UI.WebControls.CheckBox cbx_isInvestor;
        protected System.Web.UI.WebControls.CheckBox cbx_isTravel;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton Selectbutton2;
        protected System.Web.UI.WebControls.CheckBox cbx_isCommon;
        protected System.Web.UI.WebControls.TextBox txt_PR_SEQUENCE;
        protected System.Web.UI.WebControls.TextBox Textbox1;
        protected System.Web.UI.WebControls.TextBox txt_PR_BROWSENUM;
        protected System.Web.UI.WebControls.CheckBox cbx_Ispublic;
        protected System.Web.UI.WebControls.TextBox txt_Procurl1;
        protected System.Web.UI.WebControls.Repeater rpList;
        protected System.Web.UI.WebControls.Repeater rplistSign;
        protected System.Web.UI.WebControls.CheckBox cbxjqgz;
        /// <summary>
        /// Snapshot of the common-work items linked when the page was first loaded. The items reach
        /// the submit postback through view state, and CreateHtml walks them to rebuild those
        /// items' pages after the links have been replaced.
        /// </summary>
        protected System.Web.UI.WebControls.ListBox listHide;
        protected System.Web.UI.HtmlControls.HtmlTable Table1;
	
		
        /// <summary>
        /// Shared between UpdateProcFromPage and CreateHtml for one submit. The update stores Pr_id
        /// and the raw semicolon list in Cw_id, and CreateHtml then reads Cw_id and overwrites
        /// Cw_id and Name for each item it renders.
        /// </summary>
        DataCommon.DTOWeb_Service dtoWeb_Service = new DataCommon.DTOWeb_Service();

		/// <summary>
		/// All setup runs only on the first GET. On postbacks the controls keep their posted and
		/// view-state values, which the submit handler then reads.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
                // Users for whom IsAdmin returns true may choose both owning organisations. Other
                // users get both selectors locked to the session's DeptName and orgDn, and both
                // keys must be present or ToString throws. GetProcInfoFromProcTable runs
                // afterwards and overwrites the values and texts set here with those stored on the
                // record.
                if (IsAdmin())
                {
                    //拨款管理,旅游，需要全部权限的人员可以修改事项的所属机构
                    SelectButton1.Enabled = true;
                    Selectbutton2.Enabled = true;
                }
                else
                {
                    //一般人员，不可编辑“创建机关”
                    SelectButton1.Enabled = false;
                    Selectbutton2.Enabled = false;
                    SelectButton1.Readonly = true;
                    Selectbutton2.Readonly = true;
                    SelectButton1.SelectedText = Session["DeptName"].ToString();
                    SelectButton1.SelectedValue = Session["orgDn"].ToString();
                    Selectbutton2.SelectedText = Session["DeptName"].ToString();
                    Selectbutton2.SelectedValue = Session["orgDn"].ToString();
                }
                
                // The binds must run before GetProcInfoFromProcTable so that the SelectedValue
                // assignments made there find matching items in the lists.
                LbxO1Bind();
                LbxO2Bind();
                TbfuPeopleBind();
                TbfuComoanyBind();
                SortWorkBind();
				addAttributes();
				GetProcInfoFromProcTable();
			}
		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Page_Load and the submit handler before base.OnInit raises
		/// Init, so both are wired before the Load stage.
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
		/// Passes straight through to the inherited Skin member.
		/// </summary>
		protected string SkinPath {
			get { return this.Skin;}
			set { this.Skin= value;}
		}

		//添加LISBOX控件的客户化属性
		private void addAttributes()
		{	
			// Wires the client-side list-transfer behaviour. A double-click in either source list
			// calls SelectOne and a double-click in LbxSel calls DelOne, while hovering shows or
			// hides divObj1, divObj3 or divObj2. Those script functions and elements must exist in
			// the page markup.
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

		//创建HTML
		private void CreateHtml()
		{
			
			//原有的社会公共事务
			//先更新原有的网页
			String scw_id=dtoWeb_Service.Cw_id;
			// Cw_id holds the semicolon-separated IDs taken from getSork, with a trailing
			// semicolon expected. When IndexOf and LastIndexOf agree there is at most one
			// semicolon, as in "12;" or an empty value.
			DAOWeb_TB_COMMONWORK daoWeb_TB_COMMONWORK=new DAOWeb_TB_COMMONWORK();
			if(scw_id.IndexOf(";")==scw_id.LastIndexOf(";"))//只选择了一个公共事务
			{
					
					// For "12;" the lookup receives "12 " and the stored Cw_id is trimmed to "12".
					// If no row comes back, no page is built.
					scw_id=scw_id.Replace(";"," ");
					DataSet ds=daoWeb_TB_COMMONWORK.GetCWorkByCW_ID(scw_id);
					if(ds.Tables[0].Rows.Count>0)
					{	
						dtoWeb_Service.Cw_id=scw_id.Trim();
						dtoWeb_Service.Name=ds.Tables[0].Rows[0]["cw_name"].ToString();
						Common.HtmlCreateSerivice.CreateSingelHtml.CreateSingelList(dtoWeb_Service);
					}

			}
			else
			{
					// For "12;15;" the split gives "12", "15" and an empty piece. The loop stops
					// before the last element, so only the two IDs are looked up and rendered.
					string [] strSplitSplit=scw_id.Split(";".ToCharArray());
					for(int i=0;i<strSplitSplit.Length-1;i++)
					{
						DataSet ds=daoWeb_TB_COMMONWORK.GetCWorkByCW_ID(strSplitSplit[i].ToString());
						if(ds.Tables[0].Rows.Count>0)
						{	
							dtoWeb_Service.Cw_id=strSplitSplit[i].ToString();
							dtoWeb_Service.Name=ds.Tables[0].Rows[0]["cw_name"].ToString();
							Common.HtmlCreateSerivice.CreateSingelHtml.CreateSingelList(dtoWeb_Service);
						}
					}
			}

			// Runs for every item that was linked before the edit, including ones removed from the
			// selection, so their pages are rebuilt with CreateSingelListModity as well.
			for(int j=0;j<listHide.Items.Count;j++)
			{
				dtoWeb_Service.Cw_idnew=listHide.Items[j].Value;
				dtoWeb_Service.Namenew=listHide.Items[j].Text;
				
				Common.HtmlCreateSerivice.CreateSingelHtml.CreateSingelListModity(dtoWeb_Service);
			}

		}

		//查询公共事务LisBox1
		private void LbxO1Bind()
		{
			// Both source lists show cw_name and carry cw_id as the value, which is the ID the
			// client script moves into the selection.
			DataSet ds=DAOWeb_TB_COMMONWORK.GetO1Ds();
			PublicMethod.DateBindListBox(LbxO1,ds,"cw_name","cw_id");
		}

		//查询公共事务LisBox2
		private void LbxO2Bind()
		{
			DataSet ds=DAOWeb_TB_COMMONWORK.GetO2Ds();
			PublicMethod.DateBindListBox(LbxO2,ds,"cw_name","cw_id");
		}

		//绑定经办人下拉框
		private void TbfuPeopleBind()
		{
			DataSet ds=new DAOWeb_TB_USERKIND().GetTbfwPepoleFromTB_USERKIND();
			PublicMethod.DataBindDDL(ddl_people,ds,"uk_name","uk_id");
			// The placeholder at index 0 matters to UpdateProcFromPage, which treats index 0 here
			// as "no person kind" and takes the company list's value instead.
			ddl_people.Items.Insert(0,"不限");
		}

		//绑定经办企业下拉框
		private void TbfuComoanyBind()
		{
			DataSet ds=new DAOWeb_TB_USERKIND().GetTbfwCommanyFromTB_USERKIND();
			PublicMethod.DataBindDDL(ddl_company,ds,"uk_name","uk_id");
			ddl_company.Items.Insert(0,"不限");
		}
        
        //绑定[事项分类]下拉框
        private void SortWorkBind()
        {
            DataSet ds = new DAOWeb_TB_SORTWORK().GetAllSortDs();
            PublicMethod.DataBindDDL(ddl_SortWork, ds, "SW_NAME", "SW_ID");
            // Insert(int, string) creates an item whose Value equals its text, so that text is
            // what SW_ID receives if no category is picked.
            ddl_SortWork.Items.Insert(0, "请选择");
        }

		//根据事项ID从业务表中出信息
		private void GetProcInfoFromProcTable()
		{
			// Without a non-empty pr_id nothing is loaded and every control keeps its bound
			// defaults.
			if(Request.QueryString["pr_id"]!=null && Request.QueryString["pr_id"].ToString()!="" )
			{
				string pr_id=Request.QueryString["pr_id"];
				DAOWeb_TB_PROCEEDING daoWeb_TB_PROCEEDING=new DAOWeb_TB_PROCEEDING();
				DAOWeb_TB_COMMONPROCEED daoWeb_TB_COMMONPROCEED=new DAOWeb_TB_COMMONPROCEED();
				DAOWeb_TB_PROCEEDINGATTACH daoWeb_TB_PROCEEDINGATTACH=new DAOWeb_TB_PROCEEDINGATTACH();
				DAOWeb_TB_PROCEEDINGEX daoWeb_TB_PROCEEDINGEX=new DAOWeb_TB_PROCEEDINGEX();
				DAOWeb_TB_USERKIND daoWeb_TB_USERKIND=new DAOWeb_TB_USERKIND();
				//据事项ID从业务表中出信息
				DataSet dsProcInfo=daoWeb_TB_PROCEEDING.GetProcByPR_IDFromprocTable(pr_id);
				//据事项ID从业务表中出关联的公共事务ID
				DataSet dsProcComm=daoWeb_TB_COMMONPROCEED.GetProcCommByPR_IDFromCOMMONPROCEEDTable(pr_id);
				//据事项ID从业务表中出关联的附件文件
				DataSet dsProcAttch=daoWeb_TB_PROCEEDINGATTACH.GetProcAttchByPR_IDFromPROCEEDINGATTACHTable(pr_id);
				//据事项ID从业务表中出关联的相关部门信息
				DataSet dsProcDept=daoWeb_TB_PROCEEDINGEX.GetProcDeptByPR_IDFromPROCEEDINGEXTable(pr_id);

				//如果事项信息存在
				if(PublicMethod.isDSExists(dsProcInfo))
				{
					txt_ProcName.Text=dsProcInfo.Tables[0].Rows[0]["PR_NAME"].ToString();
					txt_ProctimeLimit.Text=dsProcInfo.Tables[0].Rows[0]["PR_TIMELIMIT"].ToString();
					string uk_id=dsProcInfo.Tables[0].Rows[0]["uk_id"].ToString();
					// The parent ID of the record's uk_id decides which list shows it. With parent
					// "o1" the value goes to ddl_people, with "o2" to ddl_company, and any other
					// parent leaves both lists on their placeholder.
					DataSet uk_upperds=daoWeb_TB_USERKIND.Getuk_upperidFromTB_USERKIND(uk_id);
					if(uk_upperds.Tables[0].Rows.Count!=0)
					{
						string uk_upper=uk_upperds.Tables[0].Rows[0]["UK_UPPERID"].ToString();
						switch(uk_upper)
						{
							case "o1":
								ddl_people.SelectedValue=uk_id;
								break;
							case "o2":
								ddl_company.SelectedValue=uk_id;
								break;
						}
					}
                    //设置事项分类
                    ddl_SortWork.SelectedValue = dsProcInfo.Tables[0].Rows[0]["SW_ID"].ToString();
                    // SelectButton1 takes its value and text from the record, but Selectbutton2
                    // stores only an ID, so its display name is fetched below.
                    SelectButton1.SelectedValue = dsProcInfo.Tables[0].Rows[0]["DT_ID"].ToString();
                    SelectButton1.SelectedText = dsProcInfo.Tables[0].Rows[0]["DT_NAME"].ToString();
					Selectbutton2.SelectedValue=dsProcInfo.Tables[0].Rows[0]["DT_IDEXT"].ToString();
					obdeza.orgService.OrgService orgService=new obdeza.orgService.OrgService();
					// The organisation service address comes from the OrgServiceUrl app setting.
					// The first child of the returned XML supplies the name attribute, and a
					// missing child gives an empty text.
					orgService.Url=System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrl"].ToString();
					System.Xml.XmlNode deptExt=orgService.getOrgInfo(Selectbutton2.SelectedValue).FirstChild;
					Selectbutton2.SelectedText=deptExt==null?"":deptExt.Attributes["name"].Value;
					// An empty or "0" PR_LANGUAGE selects rtbChina and anything else selects
					// rtbEnglish, matching the "0"/"1" that UpdateProcFromPage writes back.
					if(dsProcInfo.Tables[0].Rows[0]["PR_LANGUAGE"].ToString()==""||dsProcInfo.Tables[0].Rows[0]["PR_LANGUAGE"].ToString()=="0")
						(rtbChina).Checked=true;
					else
						(rtbEnglish).Checked=true;
          if (dsProcInfo.Tables[0].Rows[0]["PR_JQGZ"].ToString() == "1")
              cbxjqgz.Checked = true;
          else
              cbxjqgz.Checked = false;
					// The codes "0" to "3" select rtbType1 to rtbType4. Any other value, including
					// empty, falls back to rtbType1, which mirrors the mapping used when saving.
					string prokind=dsProcInfo.Tables[0].Rows[0]["PR_PROKIND"].ToString();
					switch(prokind)
					{
						case "0":																						
							(rtbType1).Checked=true;												
							break;
						case "1":						
							(rtbType2).Checked=true;							
							break;
						case "2":						
							(rtbType3).Checked=true;							
							break;
						case "3":						
							(rtbType4).Checked=true;							
							break;
						default:
							(rtbType1).Checked=true;
							break;
					}
					// Empty and "0" both mean unchecked. The save side only ever writes "1" for
					// these flags.
					if(dsProcInfo.Tables[0].Rows[0]["PR_ISACCEPT"].ToString()==""||dsProcInfo.Tables[0].Rows[0]["PR_ISACCEPT"].ToString()=="0")
						cbx_pr_isaccept.Checked=false;
					else
						cbx_pr_isaccept.Checked=true;
					if(dsProcInfo.Tables[0].Rows[0]["PR_ISSCHEDULE"].ToString()==""||dsProcInfo.Tables[0].Rows[0]["PR_ISSCHEDULE"].ToString()=="0")
						cbx_pr_isSchedule.Checked=false;
					else
						cbx_pr_isSchedule.Checked=true;
					txt_Procurl.Text=dsProcInfo.Tables[0].Rows[0]["PR_URL"].ToString();
					txt_procapid.Text=dsProcInfo.Tables[0].Rows[0]["PR_APID"].ToString();
					txt_procworkonlineurl.Text=dsProcInfo.Tables[0].Rows[0]["PR_WORKONLINE_URL"].ToString();
					txt_procstatesearchurl.Text=dsProcInfo.Tables[0].Rows[0]["PR_STATESEARCH_URL"].ToString();
					txt_PR_SEQUENCE.Text=dsProcInfo.Tables[0].Rows[0]["PR_SEQUENCE"].ToString();
                    if (dsProcInfo.Tables[0].Rows[0]["PR_ISPUBLIC"].ToString() == "1")//是否网上业务名称公开配置按钮栏
						cbx_Ispublic.Checked=true;
					else
						cbx_Ispublic.Checked=false;
						// An empty PR_BROWSENUM is shown as "0" so that Convert.ToDecimal on
						// submit gets a number instead of failing on empty text.
						txt_PR_BROWSENUM.Text=dsProcInfo.Tables[0].Rows[0]["PR_BROWSENUM"].ToString()==""?"0":dsProcInfo.Tables[0].Rows[0]["PR_BROWSENUM"].ToString();
						txtContent.Text=dsProcInfo.Tables[0].Rows[0]["DT_CONTENT"].ToString();
						txtContent1.Text=dsProcInfo.Tables[0].Rows[0]["PR_SUMMARIZE"].ToString();
						txtContent2.Text=dsProcInfo.Tables[0].Rows[0]["pr_notice"].ToString();
				}
				//如果相关部门信息存在
				if(PublicMethod.isDSExists(dsProcDept))
				{
					txt_tel.Text=dsProcDept.Tables[0].Rows[0]["PE_TEL"].ToString();
					txt_ProcDeptName.Text=dsProcDept.Tables[0].Rows[0]["PE_DEPT"].ToString();
					// Only the exact string "0" clears these boxes. A DBNull value becomes ""
					// through ToString, so a null flag shows as checked.
					cbx_isInvestor.Checked=dsProcDept.Tables[0].Rows[0]["PE_ISINVESTOR"].ToString()=="0"?false:true;	//是否行政许可
					cbx_isTravel.Checked=dsProcDept.Tables[0].Rows[0]["PE_ISTRAVEL"].ToString()=="0"?false:true;	//是否公共类
					cbx_isCommon.Checked=dsProcDept.Tables[0].Rows[0]["PE_ISCOMMON"].ToString()=="0"?false:true;	//是否第三方
				}
				
				//事项的公共事务选项显示
				if(PublicMethod.isDSExists(dsProcComm))
				{
					// Each linked row is added both to LbxSel, the visible selection, and to
					// listHide, the snapshot that CreateHtml uses after saving.
					for(int i=0;i<dsProcComm.Tables[0].Rows.Count;i++)
					{
						ListItem item=new ListItem();
                        item.Text = dsProcComm.Tables[0].Rows[i]["CW_NAME"].ToString();
                        item.Value = dsProcComm.Tables[0].Rows[i]["CW_ID"].ToString();
						LbxSel.Items.Add(item);
						listHide.Items.Add(item);
					}
				}		
		
				//事项的附件选项显示
				if(PublicMethod.isDSExists(dsProcAttch))
				{
					//拼接文件大小相关的显示
					dsProcAttch.Tables[0].Columns.Add("No");
					dsProcAttch.Tables[0].Columns.Add("Type");
					dsProcAttch.Tables[0].Columns.Add("Size");
					dsProcAttch.Tables[0].Columns.Add("Kind");
					for(int i=0;i<dsProcAttch.Tables[0].Rows.Count;i++)
					{
						dsProcAttch.Tables[0].Rows[i]["No"]=(i+1).ToString();
						string filename=dsProcAttch.Tables[0].Rows[i]["PA_CONTENTTYPE"].ToString();
						// Takes the last three characters of the stored content type, so
						// "application/pdf" gives "pdf". The content type must be at least three
						// characters long or Substring throws.
						dsProcAttch.Tables[0].Rows[i]["Type"]=filename.Substring(filename.Length-3,3);
						if(!dsProcAttch.Tables[0].Rows[i].IsNull("PA_CONTENTSIZE"))
						{
							// Integer division picks the unit. For example, 500 gives 500 bytes,
							// 5000 gives 4 KB (5000/1024), and 3000000 gives 2929 KB, which is at
							// least 1024 and so becomes 2 MB. A null size leaves Size and Kind
							// empty.
							int filesize=Convert.ToInt32(dsProcAttch.Tables[0].Rows[i]["PA_CONTENTSIZE"]);
							if(filesize<1024)
							{
								dsProcAttch.Tables[0].Rows[i]["Size"]=filesize;
								dsProcAttch.Tables[0].Rows[i]["Kind"]="字节";
							}
							else
							{
								if(filesize/1024<1024)
								{	
									dsProcAttch.Tables[0].Rows[i]["Size"]=filesize/1024;
									dsProcAttch.Tables[0].Rows[i]["Kind"]="KB";
								}
								else 
								{
									if(filesize/(1024*1024)>=1)
									{
										dsProcAttch.Tables[0].Rows[i]["Size"]=filesize/(1024*1024);
										dsProcAttch.Tables[0].Rows[i]["Kind"]="MB";
									}
								}
							}
						}			
					}	
					// FilterDs returns the same DefaultView both times, so each DataBind must run
					// before the next call changes the filter. rpList binds the PA_PATH=1
					// attachments and rplistSign the PA_PATH=0 sample forms.
					this.rpList.DataSource=FilterDs(dsProcAttch,1);
					this.rpList.DataBind();
					this.rplistSign.DataSource=FilterDs(dsProcAttch,0);
					this.rplistSign.DataBind();

				}
			}
		}
		
		//判断老附件是否需要删除
		private void getOldAttchisDel()
		{
			// On postback the repeater items are rebuilt from view state, since binding happens
			// only on the first load. Each row whose "del" box is ticked is deleted at once by the
			// ID in its hidden PA_ID field, which must parse as an integer.
			for(int i=0;i<this.rpList.Items.Count;i++)
			{				
				CheckBox del=(CheckBox)this.rpList.Items[i].FindControl("del");
				if(del.Checked)
				{
					DAOWeb_TB_PROCEEDINGATTACH daoWeb_TB_PROCEEDINGATTACH=new DAOWeb_TB_PROCEEDINGATTACH();
					HtmlInputHidden PA_ID=(HtmlInputHidden)this.rpList.Items[i].FindControl("PA_ID");
					daoWeb_TB_PROCEEDINGATTACH.BYPA_IDDeleteTB_PROCEEDINGATTACH(Convert.ToInt32(PA_ID.Value));
				}
			}
		}
        //判断老样表是否需要删除
		private void getOldSignisDel()
		{
			// Same pass for the sample-form repeater, using its signcbxdel box and signPA_ID
			// field.
			for(int i=0;i<this.rplistSign.Items.Count;i++)
			{				
				CheckBox del=(CheckBox)this.rplistSign.Items[i].FindControl("signcbxdel");
				if(del.Checked)
				{
					DAOWeb_TB_PROCEEDINGATTACH daoWeb_TB_PROCEEDINGATTACH=new DAOWeb_TB_PROCEEDINGATTACH();
					HtmlInputHidden PA_ID=(HtmlInputHidden)this.rplistSign.Items[i].FindControl("signPA_ID");
					daoWeb_TB_PROCEEDINGATTACH.BYPA_IDDeleteTB_PROCEEDINGATTACH(Convert.ToInt32(PA_ID.Value));
				}
			}
		}

		//进行上传文件的验证
		private bool CheckUploadFile(int parmId,Beyondbit.CService.WebControls.UploadControl.MultiFileUpload up)
		{
            // Returns true when the control holds no files. Otherwise every file must pass before
            // it returns true, and the first failing file triggers AlertMessage and a false
            // result, so nothing from the batch gets saved.
            bool boolUpload = false;
			if(up.Files.Count>0)
			{
				string  allowExtensions=System.Configuration.ConfigurationSettings.AppSettings["allowExtensions"];
				for(int i=0;i<up.Files.Count;i++)
				{
					bool bolExtensions=false;   //是否上传合格的文件
					// The extension is lowercased and keeps its dot, and it must equal one
					// comma-separated entry exactly. With ".doc,.pdf", "Form.PDF" passes, but an
					// entry written as " .pdf" with a space never matches because nothing is
					// trimmed.
					string Extensions=System.IO.Path.GetExtension(up.Files[i].FileName).ToLower();  //客户端文件扩展名


					if(allowExtensions!="")//如果上传的文件类型合法，引发上传动作
					{
						string [] strSplitAttri=allowExtensions.Split(",".ToCharArray());
						foreach(string attr in strSplitAttri)
							if(attr==Extensions)   bolExtensions=true;
					}
					if(!bolExtensions)     
					{
                        boolUpload = false;
						AlertMessage("样表格式不准确!请重新上传附件","proceedingModify.aspx?pr_id="+parmId,false);
						return boolUpload;
					}
                    // MaxSize is parsed as an int and compared with the byte length. A file
                    // exactly at the limit passes.
                    string maxSize = System.Configuration.ConfigurationSettings.AppSettings["MaxSize"];
                    if (up.Files[i].ContentLength > int.Parse(maxSize))//附件大小限制
                    {
                        boolUpload = false;
                        AlertMessage("样表大小超出限制!请重新上传附件", "proceedingModify.aspx?pr_id="+parmId, false);
                        return boolUpload;
                    }
					if(bolExtensions)
                        boolUpload = true;
				}
			}
			else
                boolUpload = true;	
			return boolUpload;
		}
		
		//过滤附件
		private DataView FilterDs(DataSet ds,int where)
		{
			// This is the table's own DefaultView, not a new view, so every call reconfigures the
			// one shared object. A where of 0 selects PA_PATH=0 and any other value selects
			// PA_PATH=1.
			DataView dv = ds.Tables[0].DefaultView;
			if(where==0)
			{
				dv.RowStateFilter=DataViewRowState.CurrentRows;
				dv.RowFilter=" PA_PATH=0 ";
			} 
			else
			{
				dv.RowStateFilter=DataViewRowState.CurrentRows;
				dv.RowFilter=" PA_PATH=1 ";
			}
			return dv;
		}
	   
		//从事项表中更新事项信息
		private int UpdateProcFromPage()
		{		           
			// Requires a numeric pr_id. Returns 1 on success and -1 when one of the guarded
			// database calls throws. Parse errors in the text fields below are not caught and
			// propagate to the caller.
			int prId=int.Parse(Request.QueryString["pr_id"]);
			DTOWeb_TB_PROCEEDING dtoWeb_TB_PROCEEDING=new DTOWeb_TB_PROCEEDING();
			DTOWeb_TB_PROCEEDINGATTACH dtoWeb_TB_PROCEEDINGATTACH=new DTOWeb_TB_PROCEEDINGATTACH();
			DTOWeb_TB_PROCEEDINGEX dtoWeb_TB_PROCEEDINGEX=new DTOWeb_TB_PROCEEDINGEX();
			DTOWeb_TB_COMMONPROCEED dtoWeb_TB_COMMONPROCEED=new DTOWeb_TB_COMMONPROCEED();
			//设置事项信息
			dtoWeb_TB_PROCEEDING.PR_TIME=System.DateTime.Now.ToString();//设置时间
			dtoWeb_TB_PROCEEDING.PR_NAME=txt_ProcName.Text;//设置事项名称
			// The time limit, sequence and browse-count boxes must hold decimal text, and the
			// organisation selector values must hold numeric text, or Convert throws.
			dtoWeb_TB_PROCEEDING.PR_TIMELIMIT=Convert.ToDecimal(txt_ProctimeLimit.Text);	//设置时间限制

			dtoWeb_TB_PROCEEDINGEX.PE_DEPT=txt_ProcDeptName.Text;

			// A people list left on its placeholder at index 0 makes the company list supply
			// UK_ID. If both are on placeholders, the company placeholder's text is stored.
			dtoWeb_TB_PROCEEDING.UK_ID=ddl_people.SelectedIndex==0?ddl_company.SelectedValue:ddl_people.SelectedValue;
            //设置事项分类
            dtoWeb_TB_PROCEEDING.SW_ID = ddl_SortWork.SelectedValue;

			dtoWeb_TB_PROCEEDINGEX.PE_TEL=txt_tel.Text;
            dtoWeb_TB_PROCEEDING.DT_ID = Convert.ToDecimal(SelectButton1.SelectedValue);
            dtoWeb_TB_PROCEEDING.DT_NAME = SelectButton1.SelectedText;
			dtoWeb_TB_PROCEEDING.DT_IDEXT=Convert.ToDecimal(Selectbutton2.SelectedValue);
			dtoWeb_TB_PROCEEDING.PR_LANGUAGE=rtbChina.Checked?"0":"1";
            if(cbxjqgz.Checked) dtoWeb_TB_PROCEEDING.PR_JQGZ="1";
            else dtoWeb_TB_PROCEEDING.PR_JQGZ = "0";
			// If no type radio is checked, PR_PROKIND is left as the new DTO holds it.
			if(rtbType1.Checked) dtoWeb_TB_PROCEEDING.PR_PROKIND="0";
			if(rtbType2.Checked) dtoWeb_TB_PROCEEDING.PR_PROKIND="1";
			if(rtbType3.Checked) dtoWeb_TB_PROCEEDING.PR_PROKIND="2";
			if(rtbType4.Checked) dtoWeb_TB_PROCEEDING.PR_PROKIND="3";

			// The flags are only set when their box is checked. Unchecked boxes leave these fields
			// as the new DTO holds them, and no "0" is assigned here.
			if(cbx_pr_isaccept.Checked) dtoWeb_TB_PROCEEDING.PR_ISACCEPT="1";
			if(cbx_pr_isSchedule.Checked) dtoWeb_TB_PROCEEDING.PR_ISSCHEDULE="1";
			if(cbx_isInvestor.Checked)dtoWeb_TB_PROCEEDINGEX.PE_ISINVESTOR=Convert.ToDecimal(1);
			if(cbx_isTravel.Checked)dtoWeb_TB_PROCEEDINGEX.PE_ISTRAVEL=Convert.ToDecimal(1);
			if(cbx_isCommon.Checked)dtoWeb_TB_PROCEEDINGEX.PE_ISCOMMON=Convert.ToDecimal(1);
			dtoWeb_TB_PROCEEDING.PR_URL=txt_Procurl.Text;
			dtoWeb_TB_PROCEEDING.PR_APID=txt_procapid.Text;	
			dtoWeb_TB_PROCEEDING.PR_WORKONLINE_URL=txt_procworkonlineurl.Text;
			dtoWeb_TB_PROCEEDING.PR_STATESEARCH_URL=txt_procstatesearchurl.Text;			
			dtoWeb_TB_PROCEEDING.PR_ISPUBLIC=cbx_Ispublic.Checked?1:0;		
			dtoWeb_TB_PROCEEDING.PR_SEQUENCE=Convert.ToDecimal(txt_PR_SEQUENCE.Text);			
			dtoWeb_TB_PROCEEDING.PR_BROWSENUM=Convert.ToDecimal(txt_PR_BROWSENUM.Text);
			dtoWeb_TB_PROCEEDING.DT_CONTENT=txtContent.Text;
			dtoWeb_TB_PROCEEDING.PR_SUMMARIZE=txtContent1.Text;
			dtoWeb_TB_PROCEEDING.PR_NOTICE=txtContent2.Text;

			DAOWeb_TB_PROCEEDING daoWeb_TB_PROCEEDING=new DAOWeb_TB_PROCEEDING();
			dtoWeb_TB_PROCEEDING.PR_ID=prId;
			// Recorded for the page regeneration that Submit1_ServerClick runs after a successful
			// save.
			dtoWeb_Service.Pr_id=Convert.ToString(prId);
			try
			{
				// A failure here returns -1 before any link, department or attachment change has
				// been made.
				daoWeb_TB_PROCEEDING.UpdateTB_PROCEEDING(dtoWeb_TB_PROCEEDING);//这里将根据PR_ID更新TB_PROCEEDING
			}
			catch(Exception)
			{
				return -1;
			}

			//更新公共事务和事项的关联表
			DAOWeb_TB_COMMONPROCEED daoWeb_TB_COMMONPROCEED=new DAOWeb_TB_COMMONPROCEED();
			// Drops the first nine characters of the posted getSork value, and the rest is read as
			// semicolon-separated CW IDs. The posted value must be at least nine characters long
			// or Remove throws.
			String scw_id=Request.Params["getSork"].ToString().Remove(0,9);
			dtoWeb_Service.Cw_id=scw_id;
			dtoWeb_TB_COMMONPROCEED.PR_ID=prId;
			// Links are replaced wholesale: every row for prId is deleted and then one row is
			// inserted per ID. An input of "3;" inserts 3, while an empty value or ";" trims to
			// nothing and inserts no link.
			daoWeb_TB_COMMONPROCEED.DeleteTB_COMMONPROCEED(prId);
			if(scw_id.IndexOf(";")==scw_id.LastIndexOf(";"))//只选择了一个公共事务
			{
					scw_id=scw_id.Replace(";"," ");
					if(scw_id.Trim()!="")
					{
						// int.Parse accepts the trailing space left by the Replace call, so "3 "
						// parses as 3.
						dtoWeb_TB_COMMONPROCEED.CW_ID=int.Parse(scw_id);		
						daoWeb_TB_COMMONPROCEED.insertTB_COMMONPROCEED(dtoWeb_TB_COMMONPROCEED);
					}
			}
			else
			{
					string [] strSplitSplit=scw_id.Split(";".ToCharArray());
					// For "3;7;" the pieces are "3", "7" and an empty one. The loop skips the last
					// piece and inserts 3 and then 7, reusing one DTO.
					for(int i=0;i<strSplitSplit.Length-1;i++)
					{
						dtoWeb_TB_COMMONPROCEED.CW_ID=int.Parse(strSplitSplit[i].ToString());	//公共事务关系的选择
						daoWeb_TB_COMMONPROCEED.insertTB_COMMONPROCEED(dtoWeb_TB_COMMONPROCEED);
					}
			}
			
			//更新相关部门表
			DAOWeb_TB_PROCEEDINGEX daoWeb_TB_PROCEEDINGEX=new DAOWeb_TB_PROCEEDINGEX();
			dtoWeb_TB_PROCEEDINGEX.PR_ID=prId;
			try
			{
				// Updates the department row matched by PR_ID. Its failure also returns -1, but
				// the proceeding row and the links are already written by then.
				daoWeb_TB_PROCEEDINGEX.UpdateTB_PROCEEDINGEXByPR_ID(dtoWeb_TB_PROCEEDINGEX);
			}
			catch(Exception)
			{
				return -1;
			}

			//更新附件表
			getOldAttchisDel();
			getOldSignisDel();
            // Files from this control are checked one at a time. A failing file is skipped and the
            // others are still stored. Every alert uses the same empty key, and
            // RegisterStartupScript ignores a key that is already registered, so only the first
            // alert script is emitted.
            if(MultiFileUpload1.Files.Count>0)
            {
				bool bolExtensions=false;
				for(int i=0;i<MultiFileUpload1.Files.Count;i++)
				{
					bolExtensions=false;
					string Extensions=System.IO.Path.GetExtension(MultiFileUpload1.Files[i].FileName).ToLower();  //客户端文件扩展名
					string allowExtensions=System.Configuration.ConfigurationSettings.AppSettings["allowExtensions"];
					if(allowExtensions!="")//如果上传的文件类型合法，引发上传动作
					{
						string [] strSplitAttri=allowExtensions.Split(",".ToCharArray());
						foreach(string attr in strSplitAttri)
							if(attr==Extensions)   bolExtensions=true;
					}
					if(!bolExtensions)     
					{
						Page.RegisterStartupScript("","<script   language=JavaScript>window.alert('附件格式不准确!请重新上传附件');window.location='proceedingModify.aspx?pr_id="+prId+"'</script>");
						continue;
					}
					else
					{
						dtoWeb_TB_PROCEEDINGATTACH.PR_ID=prId;
						dtoWeb_TB_PROCEEDINGATTACH.PA_FILENAME=new PublicMethod().Split(MultiFileUpload1.Files[i].FileName);
						dtoWeb_TB_PROCEEDINGATTACH.PA_CONTENTSIZE=MultiFileUpload1.Files[i].ContentLength;

						string maxSize = System.Configuration.ConfigurationSettings.AppSettings["MaxSize"];
						if (dtoWeb_TB_PROCEEDINGATTACH.PA_CONTENTSIZE > int.Parse(maxSize))//附件大小限制
						{
							Page.RegisterStartupScript("","<script   language=JavaScript>window.alert('附件大小超出限制!请重新上传附件');window.location='proceedingModify.aspx?pr_id="+prId+"'</script>");
							continue;
						}
						else
						{
							dtoWeb_TB_PROCEEDINGATTACH.PA_CONTENTTYPE=MultiFileUpload1.Files[i].ContentType;
							string strName=MultiFileUpload1.Files[i].FileName;
							// Keeps the text after the last backslash and cuts it at the first
							// dot, so "C:\docs\form.v2.doc" gives "form". A name without a dot
							// makes Substring throw.
							strName=strName.Substring(strName.LastIndexOf("\\")+1);
							strName=strName.Substring(0,strName.IndexOf("."));
							dtoWeb_TB_PROCEEDINGATTACH.PA_NAME=strName;
							dtoWeb_TB_PROCEEDINGATTACH.PA_UPLOADTIME=System.DateTime.Now;
							// PA_PATH "1" marks ordinary attachments, which are the rows shown in
							// rpList.
							dtoWeb_TB_PROCEEDINGATTACH.PA_PATH="1";

							Stream f1=MultiFileUpload1.Files[i].PostedFile.InputStream;
							int f1Size=MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] buff=new byte[f1Size];
							// The upload is read into a buffer sized to ContentLength and stored
							// whole in PA_CONTENT.
							f1.Read(buff,0,f1Size);
							dtoWeb_TB_PROCEEDINGATTACH.PA_CONTENT=buff;
							DAOWeb_TB_PROCEEDINGATTACH daoWeb_TB_PROCEEDINGATTACH=new DAOWeb_TB_PROCEEDINGATTACH();
							try
							{
								daoWeb_TB_PROCEEDINGATTACH.insertTB_PROCEEDINGATTACH(dtoWeb_TB_PROCEEDINGATTACH);
							}
							catch(Exception)
							{
								return -1;
							}
						}
					}
					
				}
            }
			
            if(Multifileupload2.Files.Count>0)
            {
				// This second control is all-or-nothing. If CheckUploadFile rejects any file, none
				// is inserted and the method still reaches the return of 1.
				dtoWeb_TB_PROCEEDINGATTACH=new DTOWeb_TB_PROCEEDINGATTACH();
				if(CheckUploadFile(prId,Multifileupload2))   //上传文件
				{
					for(int i=0;i<Multifileupload2.Files.Count;i++)
					{

						dtoWeb_TB_PROCEEDINGATTACH.PR_ID=prId;
						dtoWeb_TB_PROCEEDINGATTACH.PA_FILENAME=new PublicMethod().Split(Multifileupload2.Files[i].FileName);
						dtoWeb_TB_PROCEEDINGATTACH.PA_CONTENTSIZE=Multifileupload2.Files[i].ContentLength;

						{
							dtoWeb_TB_PROCEEDINGATTACH.PA_CONTENTTYPE=Multifileupload2.Files[i].ContentType;
							string strName=Multifileupload2.Files[i].FileName;
							strName=strName.Substring(strName.LastIndexOf("\\")+1);
							strName=strName.Substring(0,strName.IndexOf("."));
							dtoWeb_TB_PROCEEDINGATTACH.PA_NAME=strName;
							dtoWeb_TB_PROCEEDINGATTACH.PA_UPLOADTIME=System.DateTime.Now;
							// PA_PATH "0" marks sample forms, which are the rows shown in
							// rplistSign.
							dtoWeb_TB_PROCEEDINGATTACH.PA_PATH="0";

							Stream f1=Multifileupload2.Files[i].PostedFile.InputStream;
							int f1Size=Multifileupload2.Files[i].PostedFile.ContentLength;
							byte[] buff=new byte[f1Size];
							f1.Read(buff,0,f1Size);
							dtoWeb_TB_PROCEEDINGATTACH.PA_CONTENT=buff;
							DAOWeb_TB_PROCEEDINGATTACH daoWeb_TB_PROCEEDINGATTACH=new DAOWeb_TB_PROCEEDINGATTACH();
							try
							{
								daoWeb_TB_PROCEEDINGATTACH.insertTB_PROCEEDINGATTACH(dtoWeb_TB_PROCEEDINGATTACH);
							}
							catch(Exception)
							{
								return -1;
							}
						}
					}
				} 

            }
            
			return 1;
		}

        /// <summary>
        /// The HTML is regenerated only after a full success. The script written then calls the
        /// page's GoToNextPage function to move on to proceedingList.aspx, and any -1 result shows
        /// the failure alert instead.
        /// </summary>
        private void Submit1_ServerClick(object sender, System.EventArgs e)
        {
            int intres = UpdateProcFromPage();          
            if (intres == 1)
            {
                CreateHtml();
                Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','proceedingList.aspx');</script>");
            }
            else
            {
                AlertMessage("修改事项失败！");
            }
        }
}
	
}

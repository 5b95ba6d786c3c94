/*
 * Generates static HTML pages for whole sub-websites or for chosen sections. btnStart runs
 * CreateStaticHtmlBySubWebSite, which walks the section subtree of each selected site. btnOnlyOne
 * runs CreateStaticHtmlBySubWebSiteSubJect, which works on each selected section and looks up that
 * section's parent site. For each section that qualifies, StaticHtml.StartStaticHtml is called
 * three times in order, with the Detail, List and CodeIndex models. A portalIndex model is then
 * built from the site's own section. The two checkboxes set IsAllCreat, and they also remove the
 * check for content flagged for generation.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using Common.SubWebSiteHtmlGenerate;
using DataAccess;
using DataCommon;
using Beyondbit.CService.WebControls.SelectControl;

namespace Admin.SubWebGenerate
{
	/// <summary>
	/// CreateSubWebHtml 的摘要说明。
	/// </summary>
	public class CreateSubWebHtml : ParentPage
	{
		protected System.Web.UI.WebControls.Button btnStart;
		protected System.Web.UI.WebControls.Button btnOnlyOne;
		protected System.Web.UI.WebControls.CheckBox cbx_all;
		protected System.Web.UI.WebControls.CheckBox cbx_subject;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectBtn_subwebsite;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton Selectbtn_subject;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{				
				// Returning the script's result lets the client-side check cancel the postback
				// when it returns false. The attributes are added only on the first request and
				// are carried in control state across postbacks.
				btnStart.Attributes.Add("onclick","return CheckSubwebsite();");
				btnOnlyOne.Attributes.Add("onclick","return CheckSubject();");
			}
		}

		#region 生成静态页

		/// <summary>
		/// 首先根据网站， 得到该网点下所有栏目
		/// 根据栏目读取该栏目下所有文章生成静态页
		/// </summary>
		private void CreateStaticHtmlBySubWebSite()
		{
			StaticHtml staticHtml=new StaticHtml();
			DAOWeb_Subject daoSubject=new DAOWeb_Subject();
			DTOWeb_Subject dtoSuperSubject=null;
			DTOWeb_Subject dtoSubsubject=null;
			DataSet ds=null;
		
			// The selector returns a comma-separated list of section ids, such as "3,7", which
			// means two sites. Each part goes through Convert.ToInt32, so an empty or non-numeric
			// part throws.
			string result=SelectBtn_subwebsite.SelectedValue;
			string[] strWebsite=result.Split(',');
			for(int f=0;f<strWebsite.Length;f++)
			{
				dtoSuperSubject=daoSubject.GetSubjectModel(Convert.ToInt32(strWebsite[f]));

				#region 根据传递过来的栏目数组，逐个栏目生成静态页
				// When a site's subtree has no rows, continue skips the whole site, including its
				// portalIndex step below.
				ds=daoSubject.GetSubtreeByCode(dtoSuperSubject.CODE);
				if(!PublicMethod.isDSExists(ds))
				{
					continue;
				}
				// The loop starts at 1, so the first row of the subtree gets no detail, list or
				// code-index pages here.
				for(int i=1;i<ds.Tables[0].Rows.Count;i++)
				{
					dtoSubsubject=daoSubject.GetSubjectModel(int.Parse(ds.Tables[0].Rows[i]["id"].ToString()));
					if(dtoSubsubject.SubjectIsCreateHtml==1)
					{

						#region 如果是虚拟栏目， 不允许生成详细， 则不生成详细，按栏目生成，则需要判断下面是否有内容
						// Virtual sections skip both content checks. A non-virtual section needs
						// at least one content row. Unless cbx_all is ticked, it also needs
						// content flagged for generation.
						if(dtoSubsubject.IsVirtualSubject!=1)
						{
							if(!IsExistContentFromSubject(dtoSubsubject))
							{
								continue;
							}
							if(!cbx_all.Checked)
							{
								if(!IsCreateHtmlBySubject(dtoSubsubject))
								{
									continue;
								}
							}
						}
						#endregion
						

						#region 详细页面生成
						StaticModel staticModel=new StaticModel();
						// The section takes the site's DirectoryName before the three
						// StartStaticHtml calls that receive this section object.
						dtoSubsubject.DirectoryName=dtoSuperSubject.DirectoryName;
						staticModel.Type="Detail";
						staticModel.IsAllCreat=cbx_all.Checked;
						staticHtml.StartStaticHtml(staticModel,dtoSubsubject);				
						#endregion								

					
						#region 列表页面生成
						StaticModel staticModellist=new StaticModel();
						staticModellist.Type="List";
						staticModellist.IsAllCreat=cbx_all.Checked;
						staticHtml.StartStaticHtml(staticModellist,dtoSubsubject);
						#endregion
				
					
						#region 索引页面生成
						// IsAllCreat is never set for the code index, so it keeps the StaticModel
						// default.
						StaticModel staticcodemodel=new StaticModel();
						staticcodemodel.Type="CodeIndex";
						staticHtml.StartStaticHtml(staticcodemodel,dtoSubsubject);
						#endregion
					}
				}
				#endregion
			
				#region   栏目下内容生成
				// The portal index is built once per site after its sections, from the site's own
				// section (its directory and index template).
				StaticModel staticModelindex=new StaticModel();
				staticModelindex.Type="portalIndex";
				staticModelindex.IsAllCreat=cbx_all.Checked;
				staticHtml.StartStaticHtml(staticModelindex,dtoSuperSubject);
				#endregion
			}
		}

		/// <summary>
		/// Generates pages for each selected section and then one portalIndex. Unlike the site
		/// path, it does not require the section to have content. Only the flagged-content check
		/// applies, and cbx_subject removes it.
		/// </summary>
		private void CreateStaticHtmlBySubWebSiteSubJect()
		{
			StaticHtml staticHtml=new StaticHtml();
			DAOWeb_Subject daoSubject=new DAOWeb_Subject();
			DTOWeb_Subject dtoSuperSubject=null;
			DTOWeb_Subject dtoSubsubject=null;
			DataSet ds=null;
		
			string result=Selectbtn_subject.SelectedValue;
			string[] strWebsite=result.Split(',');

			for(int f=0;f<strWebsite.Length;f++)
			{
				dtoSubsubject=daoSubject.GetSubjectModel(Convert.ToInt32(strWebsite[f]));
				if(dtoSubsubject.SubjectIsCreateHtml==1)
				{
					if(dtoSubsubject.IsVirtualSubject!=1)
					{
						if(!cbx_subject.Checked)
						{
							if(!IsCreateHtmlBySubject(dtoSubsubject))
							{
								continue;
							}
						}
					}
				
					// The parent site is taken from the first row returned for this section id.
					// Its DirectoryName is then copied onto the section.
					ds=daoSubject.WebSiteGetParentDsbyId(Convert.ToInt32(strWebsite[f]));
					dtoSuperSubject=daoSubject.GetSubjectModel(Convert.ToInt32(ds.Tables[0].Rows[0]["ID"]));
				
					dtoSubsubject.DirectoryName=dtoSuperSubject.DirectoryName;

					#region 详细页面生成
					StaticModel staticModel=new StaticModel();
					staticModel.Type="Detail";
					staticModel.IsAllCreat=cbx_subject.Checked;
					staticHtml.StartStaticHtml(staticModel,dtoSubsubject);				
					#endregion									

					#region 列表页面生成
					StaticModel staticModellist=new StaticModel();
					staticModellist.Type="List";
					staticModellist.IsAllCreat=cbx_subject.Checked;
					staticHtml.StartStaticHtml(staticModellist,dtoSubsubject);
					#endregion
					
					#region 索引页面生成
					StaticModel staticcodemodel=new StaticModel();
					staticcodemodel.Type="CodeIndex";
					staticHtml.StartStaticHtml(staticcodemodel,dtoSubsubject);
					#endregion
				}
			}

			#region   栏目下内容生成
			StaticModel staticModelindex=new StaticModel();
			staticModelindex.Type="portalIndex";
			// This runs once, after the loop. The site comes from the last section read in the
			// loop, even if that section was skipped. With several selected sections, only the
			// site of the last one gets its portal index rebuilt.
			dtoSuperSubject=daoSubject.GetSubjectModel(int.Parse(daoSubject.GetIDbyID(dtoSubsubject.id)));
			staticModelindex.IsAllCreat=cbx_subject.Checked;
			staticHtml.StartStaticHtml(staticModelindex,dtoSuperSubject);
			#endregion
		}




		/// <summary>
		/// Whether the subject has any content
		/// </summary>
		private bool IsExistContentFromSubject(DTOWeb_Subject dto)
		{
			// Counts the content rows stored under the section's CODE. Any count above zero means
			// the section has content.
			bool bl=false;
			DAOWeb_Content dao=new DAOWeb_Content();
			if(dao.GetdsCount(dto.CODE)>0)
				bl=true;
			return bl;
		}
		/// <summary>
		/// Whether the subject has content marked for HTML generation
		/// </summary>
		private bool IsCreateHtmlBySubject(DTOWeb_Subject dto)
		{
			bool bl=false;
			DAOWeb_Content dao=new DAOWeb_Content();
			// Counts only content under the section's CODE whose generate-HTML status is set.
			if(dao.GetIsCrearHtmlStatueCount(dto.CODE)>0)
				bl=true;
			return bl;
		}

		#endregion

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			CreateStaticHtmlBySubWebSite();		
		}


		private void btnOnlyOne_Click(object sender, System.EventArgs e)
		{
			CreateStaticHtmlBySubWebSiteSubJect();
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			this.btnOnlyOne.Click += new System.EventHandler(this.btnOnlyOne_Click);
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}

}

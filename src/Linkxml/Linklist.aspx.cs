/*
 * Shows one page of DAOWeb_TB_INFOXML records in grdBusLine, paged by TPager1. DgBindInfoXml binds
 * the grid on the first load and again on every pager change. It toggles Msg when the page comes
 * back empty and refreshes the pager's total from a separate count query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;

using Beyondbit.CService.WebControls;


namespace Admin.Linkxml
{
    /// <summary>
    /// Linklist 的摘要说明。
    /// </summary>
    public class Linklist : ParentPage
    {
        protected System.Web.UI.WebControls.DataGrid grdBusLine;
        protected System.Web.UI.WebControls.Label Msg;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected Beyondbit.CService.WebControls.TPager TPager1;

        #region 属性
        protected string SkinPath
        {
            set { Skin = value; }
            get { return Skin; }
        }
        #endregion

        /// <summary>
        /// 绑定xml生成记录
        /// </summary>
        private void DgBindInfoXml()
        {
            DataAccess.DAOWeb_TB_INFOXML daolink = new DAOWeb_TB_INFOXML();
            // The pager's index is zero-based and the DAO's page number is one-based. With
            // PageSize 20 and CurrentPageIndex 0, page 1 is requested.
            DataSet ds = daolink.GetAllInfoXmlLDS(TPager1.PageSize, TPager1.CurrentPageIndex + 1);
            Common.PublicMethod.DataBindGrid(grdBusLine, ds);
            // Msg is shown only when isDSExists reports no data for this page.
            if (Common.PublicMethod.isDSExists(ds))
            {
                Msg.Visible = false;
            }
            else
            {
                Msg.Visible = true;
            }
            // The total comes from SelectCount rather than from this page's rows, so the pager can
            // offer every page.
            TPager1.RecordCount = daolink.SelectCount();
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Postbacks skip binding here, and the grid is restored from view state unless the
            // pager event rebinds it.
            if (!IsPostBack)
            {
                DgBindInfoXml();
            }

        }

        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            DgBindInfoXml();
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
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }
}

/*
 * Lists picture records in a paged grid with per-row edit links, bulk delete and sequence editing.
 * PageDataGrid asks the DAO for one page using TPager1's size and index and stores the total count
 * back on the pager; it runs on first load, on each page change and after a resequence.
 * ItemDataBound fills each row's edit link, type label and, when SelectAll is ticked, its
 * checkbox. Delete and resequence walk the current grid rows and read each record id from
 * DataKeys.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.PictureManager
{
    /// <summary>
    /// PicList 的摘要说明。
    /// </summary>
    public class PicList : ParentPage
    {
        protected System.Web.UI.WebControls.Label lblType;
        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.Label Msg;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPublish;
        protected System.Web.UI.WebControls.DataGrid grdBusLine;
        protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
        DataCommon.DTOWeb_PictureInfo dto = new DataCommon.DTOWeb_PictureInfo();		//图片信息 dto
        DataAccess.DAOWeb_PictureInfo dao = new DataAccess.DAOWeb_PictureInfo();		//图片信息 dao
        #region 定义成员变量与属性
        protected string SkinPath
        {
            get
            {
                return Skin;
            }
            set
            {
                Skin = value;
            }
        }
        #endregion
        #region 实现选择返回页面的事件

        /// <summary>
        /// Ticks or clears the IsSelected checkbox in every row of the current page to match
        /// SelectAll; rows bound later are ticked in ItemDataBound.
        /// </summary>
        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SelectAll.Checked == true)
            {
                foreach (DataGridItem dgi in grdBusLine.Items)
                {
                    HtmlInputCheckBox checkBox = new HtmlInputCheckBox();
                    //找到具体的选择项目列
                    checkBox = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
                    //赋为选中状态
                    checkBox.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem dgi in grdBusLine.Items)
                {
                    HtmlInputCheckBox checkBox = new HtmlInputCheckBox();
                    //找到具体的选择项目列
                    checkBox = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
                    //赋为非选中状态
                    checkBox.Checked = false;
                }
            }
        }

        #endregion

        #region 实现删除方法
        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // rst keeps only the result of the last checked row's delete, so the message reflects
            // that row; with no row checked it stays 0 and the failure message is shown.
            int rst = 0;
            try
            {
                dao = new DataAccess.DAOWeb_PictureInfo();
                foreach (DataGridItem dgi in grdBusLine.Items)
                {
                    HtmlInputCheckBox checkBox = new HtmlInputCheckBox();
                    // DataKeys holds the record ids in grid order, so ItemIndex maps a row to its
                    // id.
                    int ID = System.Convert.ToInt32(grdBusLine.DataKeys[dgi.ItemIndex]);
                    //找到具体的选择项目列
                    checkBox = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
                    if (checkBox.Checked)
                    {
                        rst = dao.DeletePicInfoByID(ID.ToString());
                    }
                }

                // On success the page is reloaded through PicList.aspx, rebinding the grid without
                // the deleted rows.
                if (rst == 1)
                    AlertMessage("删除成功！", "PicList.aspx", false);
                else
                    AlertMessage("删除失败！");
            }

            catch (System.Exception)
            {
                AlertMessage("删除失败！");
            }
        }
        #endregion

        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            this.PageDataGrid();
        }

        private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

            // Header, footer and pager rows carry no data item, so only item and alternating item
            // rows are filled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int id = 0;
                // A null pic_id leaves id at 0, which PicInfo treats as no record to load.
                if (!dr.IsNull("pic_id"))
                    id = System.Convert.ToInt32(dr["pic_id"]);

                HtmlImage editbutton = new HtmlImage();
                editbutton = (HtmlImage)e.Item.FindControl("EditButton");
                editbutton.Attributes["style"] = "cursor:hand";
                // Clicking the edit image opens the editor in update mode, e.g. id 7 gives
                // PicInfo.aspx?id=7&type=update.
                editbutton.Attributes["onclick"] = "javascript:window.location='PicInfo.aspx?id=" + id.ToString() + "&type=update'";

                // Keeps rows bound after a page change ticked while SelectAll is on.
                if (SelectAll.Checked == true)
                {
                    HtmlInputCheckBox checkBox = new HtmlInputCheckBox();
                    checkBox = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    checkBox.Checked = true;
                }

                string type = "";
                // The codes 1, 2 and 3 each get a fixed label; any other code leaves the label's
                // markup text unchanged.
                if (!dr.IsNull("pic_type"))
                {
                    //1：浮动广告条；2：首页中间广告位；3：首页下方4张图片位
                    Label lblType = new Label();
                    lblType = (Label)e.Item.FindControl("type");
                    type = dr["pic_type"].ToString();
                    if (type == "1")
                        lblType.Text = "浮动广告条";
                    else if (type == "2")
                        lblType.Text = "首页中间广告位";
                    else if (type == "3")
                        lblType.Text = "首页下方4张图片位";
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
        /// 初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only the first request binds here; postbacks rely on view state and on the handlers
            // that rebind.
            if (!this.IsPostBack)
            {
                PageDataGrid();
                this.SubjectDelete.ImageUrl = ("../" + SkinPath + "/images/delete.gif");
                // A false result from the client function del cancels the delete postback.
                this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";

            }
        }
        /// <summary>
        /// 填充数据
        /// </summary>
        public void PageDataGrid()
        {
            dao = new DataAccess.DAOWeb_PictureInfo();

            DataSet ds = null;
            int count = 0;
            // TPager1's page index is zero-based and the DAO's is one-based, so page 0 is
            // requested as 1; the DAO returns the total row count through count, which sizes the
            // pager.
            ds = GetSubjectBySTID(this.TPager1.PageSize, this.TPager1.CurrentPageIndex + 1, ref count);
            grdBusLine.DataSource = ds;
            grdBusLine.DataBind();
            TPager1.RecordCount = count;
        }

        public DataSet GetSubjectBySTID(int pageSize, int pageIndex, ref int count)
        {
            dao = new DataAccess.DAOWeb_PictureInfo();
            DataSet ds = dao.GetPicById(pageSize, pageIndex, ref count);
            // Msg is shown when the DAO returns no data set or an empty first table, and hidden
            // otherwise.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                Msg.Visible = true;
            else
                Msg.Visible = false;

            return ds;
        }


        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SortSEQUENCE.Click += new System.Web.UI.ImageClickEventHandler(this.SortSEQUENCE_Click);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

            DataCommon.DTOWeb_PictureInfo mDTOWeb_PictureInfo = new DataCommon.DTOWeb_PictureInfo();
            DataAccess.DAOWeb_PictureInfo mDAOWeb_PictureInfo = new DataAccess.DAOWeb_PictureInfo();
            // The first pass only checks that every non-blank sequence parses as an integer; one
            // bad value aborts before any row is updated.
            foreach (DataGridItem dgi in grdBusLine.Items)
            {
                TextBox txtCheck = (TextBox)dgi.FindControl("txtSequence");
                try
                {
                    if (null != txtCheck && txtCheck.Text != "")
                        System.Convert.ToInt32(txtCheck.Text);
                }
                catch (System.Exception)
                {
                    AlertMessage("排序号必须为整数！");
                    return;
                }
            }
            foreach (DataGridItem dgi in grdBusLine.Items)
            {
                int ID = System.Convert.ToInt32(grdBusLine.DataKeys[dgi.ItemIndex]);
                // One DTO is reused for every row; only ID and Sequence are set before each
                // update.
                mDTOWeb_PictureInfo.ID = ID;

                TextBox txtSequence = (TextBox)dgi.FindControl("txtSequence");
                // A blank sequence box is saved as 0.
                mDTOWeb_PictureInfo.Sequence = (null != txtSequence && txtSequence.Text != "") ? System.Convert.ToInt32(txtSequence.Text) : 0;
                mDAOWeb_PictureInfo.UpdatePicInfoSequence(mDTOWeb_PictureInfo);
            }

            // Rebinding reloads the current page with the saved values.
            PageDataGrid();
        }
    }
}

/*
 * Shows one work order in detail and lets the handler save feedback and mark it done. On first
 * load, InintConnworkSL reads the record whose id comes from the ConnworkSL query string. It fills
 * the labels, the feedback box and the list of related messages. On a postback, success_Click
 * reads the same record from the database again. It copies in the feedback, marks a pending order
 * as finished, saves it and then calls SendMessage. SendMessage adds a notice for the applicant to
 * TB_MESSAGE. The page reports success only when the update and the notice insert together return
 * more than one.
 */
#region

using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Beyondbit.CService.WebControls.SelectControl;
using Common;
using DataAccess;
using DataCommon;
using Label = System.Web.UI.WebControls.Label;
using TextBox = System.Web.UI.WebControls.TextBox;
using System.Data.OleDb;

#endregion

namespace Admin.ConnworkSL
{
    /// <summary>
    /// EditConnworkSL 的摘要说明。
    /// </summary>
    public class EditConnworkSL : ParentPage
    {
        public int BusLineID;
        protected Label lblCW_SUBJECT;
        protected Label lblCW_APPLYINGNAME;
        protected Label lblcw_applytime;
        protected Label lblCW_TELCODE;
        protected Label lblCw_Content;
        protected Label Label7;
        protected HtmlInputHidden Subject_ID;
        protected HtmlInputHidden Subject_Name;

        protected String SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }

        protected Button success;
        protected Label Label1;
        protected DataList DataList1;
        protected Label CW_ISSTAT;

        protected Label CW_FINISHTIME;

        protected TextBox txtFeedBack;
        protected TextBox CW_CONTENT;
        protected Label datelist;
        protected Label CW_ISOVERTIME;
        protected Label DT_Name;
        protected Label CW_SUBJECT;
        protected Label CW_EMAIL;
        protected Label CW_TELCODE;
        protected Label lbl_WO_POSTCODE;
        protected Label txtCW_APPLYINGDEPT;
        protected Label cw_applytime;
        protected Label CW_APPLYINGNAME;
        protected Label lbl_WO_PROJECTNAME;
        protected System.Web.UI.WebControls.Label lblSendMessage;

        /// <summary>
        /// Only InintConnworkSL sets this, and only on the first request. Postback handlers get
        /// their own copy from daoConnwork instead of using this field.
        /// </summary>
        private DTOWeb_TB_CONNWORK dtoConnwork;


        #region Page_Load

        private void Page_Load(object sender, EventArgs e)
        {
            success.Attributes.Add("onclick", "return btnSubmit();");
            // Binding runs only on the first request. On a postback the labels and text boxes keep
            // their values through view state, so success_Click reads what the user edited.
            if (!IsPostBack) InintConnworkSL();
            Label1.Text += "<script>Display(1);</script>";
        }

        #endregion

        /// <summary>
        /// 根据传过来的连接工单ID参数,绑定页面信息
        /// </summary>
        private void InintConnworkSL()
        {
            // The ConnworkSL query value must be present and must be an integer. Otherwise the
            // ToString call or int.Parse throws before anything is shown.
            string id = Request.QueryString["ConnworkSL"].ToString();
            dtoConnwork = daoConnwork.GetModel(int.Parse(id));

            CW_APPLYINGNAME.Text = HttpUtility.HtmlEncode(dtoConnwork.CW_APPLYINGNAME);
            cw_applytime.Text = dtoConnwork.CW_APPLYTIME.ToShortDateString();
            CW_CONTENT.Text = dtoConnwork.CW_CONTENT;
            CW_EMAIL.Text = HttpUtility.HtmlEncode(dtoConnwork.CW_EMAIL);
            // Any value other than "0" shows 是, and "0" shows 否.
            if (dtoConnwork.CW_ISOVERTIME != "0" || dtoConnwork.CW_ISOVERTIME == "")
                CW_ISOVERTIME.Text = "是";
            else
                CW_ISOVERTIME.Text = "否";
            // A status of 0 means pending, so there is no finish time yet. Any other status counts
            // as completed.
            if (dtoConnwork.CW_STATUS == 0)
            {
                CW_ISSTAT.Text = "待处理";
                CW_FINISHTIME.Text = "";
            }
            else
            {
                CW_ISSTAT.Text = "处理完成";
                CW_FINISHTIME.Text = dtoConnwork.CW_FINISHTIME.ToShortDateString();
                // A completed order cannot be submitted again from this page, because its save
                // button is disabled.
                success.Enabled = false;
            }
            CW_SUBJECT.Text = HttpUtility.HtmlEncode(dtoConnwork.CW_SUBJECT);
            CW_TELCODE.Text = HttpUtility.HtmlEncode(dtoConnwork.CW_TELCODE);
            // GetPOSTCODE returns an empty string for any id, so this label is always blank.
            lbl_WO_POSTCODE.Text = GetPOSTCODE(id);
            String DeptName = "";
            // If the department lookup throws for any reason, the error is swallowed. DT_Name then
            // keeps whatever text the markup gave it.
            try
            {
                DeptName = GetDeptName(dtoConnwork.CP_ID);
            }
            catch
            {
                DeptName = "";
            }
            if (DeptName != null && DeptName != "")
                DT_Name.Text = HttpUtility.HtmlEncode(DeptName);
            txtCW_APPLYINGDEPT.Text = HttpUtility.HtmlEncode(dtoConnwork.CW_APPLYINGDEPT);
            txtFeedBack.Text = dtoConnwork.CW_FEEDBACK;


            dgMessageBind(id);

            lblSendMessage.Attributes.Add("onclick", "winopen('SendMessage.aspx?ConnworkSL=" + id + "')");
        }

        private String GetPOSTCODE(String id)
        {
            return "";
        }

        /// <summary>
        /// 通过Mailbox.cp_id取出用户单位和部门的字符串组合
        /// </summary>
        /// <param name="p_cpid">邮箱ID</param>
        /// <returns></returns>
        public string GetDeptName(string p_cpid)
        {
            // GetDeptName takes the "dept" column from the first mailbox row that matches the
            // cp_id. It returns an empty string when no row matches.
            DAOWeb_Mailbox dao = new DAOWeb_Mailbox();
            string strDnname = "";
            DataSet ds = dao.GetRecordByMaiboxCpID(p_cpid);
            if (ds.Tables[0].Rows.Count > 0)
                strDnname = ds.Tables[0].Rows[0]["dept"].ToString();
            return strDnname;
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
            this.DataList1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList1_ItemDataBound);
            this.success.Click += new System.EventHandler(this.success_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        #region success_Click

        private void success_Click(object sender, EventArgs e)
        {
            // Page.IsValid is false when any validator on the page has failed, and then nothing is
            // saved or sent.
            if (Page.IsValid)
            {
                string id = Request.QueryString["ConnworkSL"].ToString();
                // The record is loaded again here because the page field is not set on postbacks.
                DTOWeb_TB_CONNWORK dtoConnwork = daoConnwork.GetModel(int.Parse(id));


                dtoConnwork.CW_FEEDBACK = txtFeedBack.Text;
                // The label holds HTML-encoded text from InintConnworkSL, so decoding it restores
                // the stored department before it is written back.
                dtoConnwork.CW_APPLYINGDEPT = HttpUtility.HtmlDecode(txtCW_APPLYINGDEPT.Text);

                // The finish time is stamped only when the order moves from pending (0) to done
                // (1). Saving an order that is already done keeps its first finish time.
                if (dtoConnwork.CW_STATUS == 0)
                {
                    dtoConnwork.CW_FINISHTIME = DateTime.Now;
                    dtoConnwork.CW_STATUS = Convert.ToDecimal(1);
                }

                // The return value from Update is added to the count from SendMessage. For
                // example, one updated row plus one inserted message gives 2, which passes the
                // check below. If either part returns 0, the failure alert is shown.
                int num = daoConnwork.Update(dtoConnwork);

                num += SendMessage(id);

                if (num > 1)
                {
                    String url = "<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','{0}');</script>";

                    if (Session["ConnworkSLUrlReferrer"] != null)
                        url = String.Format(url, Session["ConnworkSLUrlReferrer"].ToString());

                    Response.Write(url);
                }
                else
                    Response.Write("<script language=javascript>alert('提交失败！');</script>");
            }
        }

        #endregion

        #region  向TB_MESSAGE中发送信息

        /// <summary>
        /// 向TB_MESSAGE中发送信息。
        /// </summary>
        private int SendMessage(string id)
        {
            DTOWeb_TB_MESSAGE dtoMess = new DTOWeb_TB_MESSAGE();
            DTOWeb_TB_CONNWORK dtoConnwork = daoConnwork.GetModel(int.Parse(id));
            // The ldapStr and username session values must exist, or ToString throws. A missing
            // DeptName or orgDn only leaves that part of the sender description empty.
            dtoMess.MA_SENDERID = Session["ldapStr"].ToString();

            dtoMess.MA_SENDERNAME = Session["username"].ToString();
            dtoMess.MA_SENDTIME = System.DateTime.Now;

            //如果这个连接工单是由dtoConnwork.WD_ID咨询发过来的，那么就给TB_MESSAGE表发送提示
            if (dtoConnwork.WD_ID != "")
            {
                DAOWeb_Subject dao = new DAOWeb_Subject();
                DataSet ds = dao.GetTheSubject(int.Parse(dtoConnwork.WD_ID));
                string SendMode = "提出";
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    SendMode = "发给" + ds.Tables[0].Rows[0]["name"].ToString();
                dtoMess.MA_TITLE = "您好:您所" + SendMode + "的关于 [" + dtoConnwork.CW_SUBJECT + " ] 的问题已经回复";
            }
            else
                dtoMess.MA_TITLE = "您好:您所提出的关于 [" + dtoConnwork.CW_SUBJECT + " ] 的问题已经回复";
            dtoMess.MA_RECEIVERID = dtoConnwork.US_ID;
            dtoMess.MA_RECEIVERNAME = dtoConnwork.CW_APPLYINGNAME;
            dtoMess.MA_RECEIVETIME = System.DateTime.Now;
            dtoMess.MA_TYPE = "1"; //1代表个人收件箱
            dtoMess.MA_ISNEW = "0";
            dtoMess.MA_SENDERDESC = Session["DeptName"] + "," + Session["orgDn"];
            dtoMess.MA_CONTENT = txtFeedBack.Text;
            dtoMess.MA_PRIMARYID = id;
            dtoMess.MA_TABLE = "TB_CONNWORK";
            DAOWeb_TB_MESSAGE dao1 = new DAOWeb_TB_MESSAGE();
            int number = dao1.Add(dtoMess);
            return number;
        }

        #endregion

        #region 备注绑定

        private void dgMessageBind(String id)
        {
            DAOWeb_TB_MESSAGE daoMess = new DAOWeb_TB_MESSAGE();
            // Reads the messages tied to this work order id with type "3". These fill the numbered
            // list in DataList1.
            DataSet ds1 = daoMess.SelectByPrimaryId(id, "3");
            DataTable dt = ds1.Tables[0];

            if (dt.Rows.Count > 0)
            {
                // An "id" column is added to number the rows from 1 upward. For example, three
                // messages get 1, 2 and 3, which DataList1_ItemDataBound shows as the item prefix.
                // When there are no rows, the list is not bound at all.
                System.Data.DataColumn dc = new System.Data.DataColumn("id", typeof (System.Int32));
                dt.Columns.Add(dc);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["id"] = (i + 1).ToString();
                }
                DataList1.DataSource = dt;
                DataList1.DataBind();
            }
        }

        #endregion

        private void LinkButton1_Click(object sender, EventArgs e)
        {
            String id = Request.QueryString["ConnworkSL"].ToString();
            Page.RegisterClientScriptBlock("a", "<script>winopen('MessageList.aspx?ConnworkSL=" + id + "')</script>");
        }

        private void LinkButton2_Click(object sender, EventArgs e)
        {
            String id = Request.QueryString["ConnworkSL"].ToString();
            Page.RegisterClientScriptBlock("a", "<script>winopen('SendMessage.aspx?ConnworkSL=" + id + "')</script>");
        }

        private void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Header, footer and separator items have no data row, so only normal and
                // alternating items are filled.
                DataRow dr = ((DataRowView) e.Item.DataItem).Row;

                Label lblID = (Label) e.Item.FindControl("lblID");
                HyperLink hlkContent = (HyperLink) e.Item.FindControl("lnkContent");
                Label lblDate = (Label) e.Item.FindControl("lblDate");
                Label lblTitle = (Label) e.Item.FindControl("lblTitle");
                if (lblTitle.Text.Length > 18)
                    lblTitle.Text = lblTitle.Text.Substring(0, 18) + "....";
                // The content, date and title come from the database and are HTML-encoded before
                // they go inside the <em> markup. The row number is an integer, so it is not
                // encoded.
                lblID.Text = "<em>" + dr["id"].ToString() + "、</em>";
                hlkContent.Attributes.Add("onclick",
                                          "winopen('SendMessage.aspx?ma_id=" + dr["ma_id"].ToString() + "')");
                hlkContent.Text = "<em>" + HttpUtility.HtmlEncode(dr["content"].ToString()) + "</em>";
                lblDate.Text = "<em>[" + HttpUtility.HtmlEncode(dr["ma_sendtime"].ToString()) + "]</em>";
                lblTitle.Text = "<em>" + HttpUtility.HtmlEncode(dr["title"].ToString()) + "</em>";
            }
        }

        private void DataList1_ItemDataBound_1(object sender, DataListItemEventArgs e)
        {
        }


        private DAOWeb_TB_CONNWORK daoConnwork = new DAOWeb_TB_CONNWORK();
    }
}

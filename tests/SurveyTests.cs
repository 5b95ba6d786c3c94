// Tests of questionnaires and votes, suggestions, forum comments, department appraisal and on-line consultation through the DAOs their pages call.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;
using DataCommon.LhjModel;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// Runs against the live database through DBHelper and the DAOs. Every name, title or memo a
	/// test inserts starts with tag, and TearDown deletes rows by the pattern tag + "%", so each
	/// test clears only what it added.
	/// </summary>
	[TestFixture]
	public class SurveyTests
	{
		/// <summary>
		/// Holds "M14T" plus the first 8 hex digits of a new GUID (12 characters in all). SetUp
		/// sets it again before every test, so no two tests share a prefix.
		/// </summary>
		string tag;

		[SetUp]
		public void SetUp()
		{
			tag = "M14T" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		[TearDown]
		public void TearDown()
		{
			// Questionnaires are removed through the DAO rather than plain SQL.
			// Questionnaire_AddEditQuestionsVoteResultDelete expects that delete to also remove
			// the questions' options and vote details.
			DataTable qns = DBHelper.ExecuteDataTable("select QN_ID from TB_QUESTIONNAIRE where QN_NAME like @t", "@t", tag + "%");
			foreach (DataRow r in qns.Rows)
				new DAOWeb_TB_QUESTIONNAIRE().DeleteTB_QUESTIONNAIRE(r["QN_ID"].ToString());
			DBHelper.ExecuteNonQuery("delete from ProjectSuggestion where name like @t", "@t", tag + "%");
			DBHelper.ExecuteNonQuery("delete from InfoForum where Memo like @t", "@t", tag + "%");
			// Appraisals have no tagged column of their own and are found only through their
			// department's name, so they must go before the departments on the next line.
			DBHelper.ExecuteNonQuery("delete a from TB_APPRAISE a join TB_APPRAISEDEPT d on d.AD_ID = a.AD_ID where d.AD_NAME like @t", "@t", tag + "%");
			DBHelper.ExecuteNonQuery("delete from TB_APPRAISEDEPT where AD_NAME like @t", "@t", tag + "%");
			DBHelper.ExecuteNonQuery("delete from LHJ_CONNWORK where Title like @t", "@t", tag + "%");
		}

		/// <summary>
		/// Inserts a questionnaire whose name starts with tag and returns it with QN_ID filled in.
		/// InsertTB_QUESTIONNAIRE returns an affected-row count, not an id, so the id is read back
		/// by the name, which the tag makes unique.
		/// </summary>
		DTOWeb_TB_QUESTIONNAIRE Questionnaire(string name, string pub, string ipOnce, DateTime start, DateTime end)
		{
			DTOWeb_TB_QUESTIONNAIRE q = new DTOWeb_TB_QUESTIONNAIRE();
			q.QN_NAME = tag + name;
			q.QN_CODE = "C" + name;
			q.QN_PUBFLAG = pub;
			q.QN_IPPUBFLAC = ipOnce;
			// Start and end times are stored as DateTime.ToString() text. Tests parse them back
			// with DateTime.Parse, so both depend on the same current culture.
			q.QN_STARTTIME = start.ToString();
			q.QN_ENDTIME = end.ToString();
			q.QN_INFO = "说明";
			// A very low sequence value; later asserts expect this questionnaire or department on
			// the first row of the paged lists.
			q.QN_SEQUENCE = -999999;
			Assert.AreEqual(1, new DAOWeb_TB_QUESTIONNAIRE().InsertTB_QUESTIONNAIRE(q));
			q.QN_ID = Convert.ToInt32(DBHelper.ExecuteScalar("select QN_ID from TB_QUESTIONNAIRE where QN_NAME = @n", "@n", q.QN_NAME));
			return q;
		}

		// a question with options; returns the question id, the option ids in ids
		int Question(int qnId, string content, out int[] ids, params string[] options)
		{
			// InsertTB_VOTE returns the new question id, while InsertTB_VOTELIST returns a row
			// count of 1 per option.
			DAOWeb_TB_VOTELIST dao = new DAOWeb_TB_VOTELIST();
			DTOWeb_TB_VOTE v = new DTOWeb_TB_VOTE();
			v.VT_QNID = qnId;
			v.CONTENT = content;
			v.SEQUENCE = 1;
			int vtId = dao.InsertTB_VOTE(v);
			Assert.Greater(vtId, 0);
			foreach (string o in options)
			{
				DTOWeb_TB_VOTELIST l = new DTOWeb_TB_VOTELIST();
				l.VT_ID = vtId;
				l.LISTCONTENT = o;
				Assert.AreEqual(1, dao.InsertTB_VOTELIST(l));
			}
			// Option ids are read back in the row order of GetTB_VOTELIST_IDByVT_ID. Tests use
			// opts[0] and opts[1] as the first and second option passed in.
			DataTable dt = dao.GetTB_VOTELIST_IDByVT_ID(vtId).Tables[0];
			ids = new int[dt.Rows.Count];
			for (int i = 0; i < ids.Length; i++)
				ids[i] = Convert.ToInt32(dt.Rows[i]["VT_LISTID"]);
			return vtId;
		}

		/// <summary>
		/// Records one vote for one option from the given IP, timed now, and returns the DAO's
		/// affected-row count.
		/// </summary>
		static int Vote(int vtId, int listId, string ip)
		{
			DTOWeb_TB_VOTEDETAIL d = new DTOWeb_TB_VOTEDETAIL();
			d.VT_ID = vtId.ToString();
			d.VT_LISTID = listId.ToString();
			d.VD_IP = ip;
			d.VD_TIME = DateTime.Now;
			d.VD_EPID = "";
			return new DAOWeb_TB_VOTEDETAIL().InsertTB_VOTEDETAIL(d);
		}

		[Test]
		public void Questionnaire_AddEditQuestionsVoteResultDelete()
		{
			DAOWeb_TB_QUESTIONNAIRE dao = new DAOWeb_TB_QUESTIONNAIRE();
			DTOWeb_TB_QUESTIONNAIRE q = Questionnaire("问卷一", "0", "0", DateTime.Today, DateTime.Today.AddYears(2));
			// A new questionnaire saved with flag "0" reads back as "未发布" (unpublished). After the
			// update with "1", the same call gives "已发布" (published).
			Assert.AreEqual("未发布", dao.CheckQN_PUBFLAG(dao.GetDTOTB_QUESTIONNAIREByID(q.QN_ID.ToString()).QN_PUBFLAG));
			q.QN_PUBFLAG = "1";
			q.QN_NAME = tag + "问卷改";
			Assert.AreEqual(1, dao.UpdateTB_QUESTIONNAIRE(q));
			DTOWeb_TB_QUESTIONNAIRE back = dao.GetDTOTB_QUESTIONNAIREByID(q.QN_ID.ToString());
			Assert.AreEqual(tag + "问卷改", back.QN_NAME);
			Assert.AreEqual("已发布", dao.CheckQN_PUBFLAG(back.QN_PUBFLAG));
			// Only the date is compared, because the time part of the stored text may not
			// round-trip exactly.
			Assert.AreEqual(DateTime.Today, DateTime.Parse(back.QN_STARTTIME));
			int count;
			// count is filled with the total number of questionnaires, not just those on the
			// returned page.
			DataSet page = dao.SelectByQN_ID(10, 1, out count);
			Assert.GreaterOrEqual(count, 1);
			Assert.AreEqual(q.QN_ID, Convert.ToInt32(page.Tables[0].Rows[0]["QN_ID"]));

			int[] opts;
			int vt = Question(q.QN_ID, "满意吗", out opts, "满意", "不满意");
			Assert.AreEqual(2, opts.Length);
			DAOWeb_TB_VOTE vote = new DAOWeb_TB_VOTE();
			Assert.AreEqual(1, vote.UpdateTB_VOTE("3", "您满意吗", vt.ToString()));
			// The preview row joins the question with its questionnaire, so it shows the edited
			// question text next to the renamed questionnaire.
			DataTable preview = vote.GetVote_QUESTIONNAIREBy_QnId(q.QN_ID.ToString()).Tables[0];
			Assert.AreEqual("您满意吗", preview.Rows[0]["VT_CONTENT"]);
			Assert.AreEqual(tag + "问卷改", preview.Rows[0]["QN_NAME"]);
			Assert.AreEqual(1, vote.SelectByVtid(10, 1, q.QN_ID.ToString()).Tables[0].Rows.Count);

			DAOWeb_TB_VOTEDETAIL detail = new DAOWeb_TB_VOTEDETAIL();
			// An empty string means ExistsVoteDetail finds no reason to refuse votes. This
			// questionnaire is published, within its dates and has a question.
			Assert.AreEqual("", detail.ExistsVoteDetail(q.QN_ID.ToString()));
			// QN_IPPUBFLAC is "0" here, and each vote comes from a different IP, so all three are
			// stored.
			Assert.AreEqual(1, Vote(vt, opts[0], "10.0.0.1"));
			Assert.AreEqual(1, Vote(vt, opts[0], "10.0.0.2"));
			Assert.AreEqual(1, Vote(vt, opts[1], "10.0.0.3"));
			// The string overload counts votes for one option. Two votes went to the first option,
			// so it gives "2".
			Assert.AreEqual("2", detail.GetVT_LISTCOUNT(opts[0].ToString()));
			DataTable result = new DAOWeb_TB_VOTELIST().GetTB_VOTELIST_IDByVT_ID(vt).Tables[0];
			// VT_TOTAL on an option row is the question's total vote count: 2 + 1 = 3.
			Assert.AreEqual(3, Convert.ToInt32(result.Rows[0]["VT_TOTAL"]));
			// The (int, int) overload formats a share with two decimals: 2 of 3 is 0.6667, shown
			// as "66.67%".
			Assert.AreEqual("66.67%", detail.GetVT_LISTCOUNT(2, 3));

			// Deleting the questionnaire is expected to take its options and vote details with it,
			// as the two counts below check.
			Assert.AreEqual(1, dao.DeleteTB_QUESTIONNAIRE(q.QN_ID.ToString()));
			Assert.AreEqual(0, Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_VOTELIST where VT_ID = @v", "@v", vt)));
			Assert.AreEqual(0, Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_VOTEDETAIL where VT_ID = @v", "@v", vt)));
		}

		[Test]
		public void Question_DeleteOptionAndQuestion()
		{
			DTOWeb_TB_QUESTIONNAIRE q = Questionnaire("问卷二", "1", "0", DateTime.Today, DateTime.Today.AddDays(1));
			int[] opts;
			int vt = Question(q.QN_ID, "问题", out opts, "甲", "乙", "丙");
			Vote(vt, opts[1], "10.0.0.9");
			DAOWeb_TB_VOTELIST list = new DAOWeb_TB_VOTELIST();
			// Deleting an option is expected to remove its votes too. Its count then reads "0",
			// and two of the three options remain.
			Assert.AreEqual(1, list.DeleteTB_VOTELIST(opts[1].ToString()));
			Assert.AreEqual(2, list.GetTB_VOTELISTByVT_ID(vt).Tables[0].Rows.Count);
			Assert.AreEqual("0", new DAOWeb_TB_VOTEDETAIL().GetVT_LISTCOUNT(opts[1].ToString()));
			Assert.AreEqual(1, new DAOWeb_TB_VOTE().DeleteTB_VOTE(vt.ToString()));
			Assert.AreEqual(1, list.DeleteTB_VOTELISTByVT_ID(vt.ToString()));
			Assert.AreEqual(0, new DAOWeb_TB_VOTE().GetTB_VOTEByVT_QNID(q.QN_ID.ToString()).Tables[0].Rows.Count);
			Assert.AreEqual(0, list.GetTB_VOTELISTByVT_ID(vt).Tables[0].Rows.Count);
		}

		[Test]
		public void VoteControl_ShowsCurrentPublishedQuestionnaire_AndKeepsOneVotePerIp()
		{
			Questionnaire("未发布", "0", "1", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
			Questionnaire("已结束", "1", "1", DateTime.Today.AddDays(-9), DateTime.Today.AddDays(-2));
			DTOWeb_TB_QUESTIONNAIRE q = Questionnaire("当前", "1", "1", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
			// Of the three questionnaires, only one is both published and within its dates, and
			// the test expects that one on the first row.
			DataTable shown = new DAOWeb_TB_QUESTIONNAIRE().GetQnInfowithlhj().Tables[0];
			Assert.AreEqual(q.QN_ID, Convert.ToInt32(shown.Rows[0]["qn_id"]));
			Assert.AreEqual(tag + "当前", shown.Rows[0]["qn_name"]);

			int[] opts;
			int vt = Question(q.QN_ID, "问题", out opts, "是", "否");
			// ExistsIpPublic gives 1 when QN_IPPUBFLAC is "1" (one vote per IP) and 0 when it is
			// "0", as the end of this test checks.
			Assert.AreEqual(1, Common.ExecuteScalar.ExistsIpPublic(q.QN_ID.ToString()));
			// ExistsIp stays empty until that IP has voted on the questionnaire. Another IP is
			// still empty after the vote.
			Assert.AreEqual("", Common.ExecuteScalar.ExistsIp(q.QN_ID.ToString(), "10.1.1.1"));
			Vote(vt, opts[0], "10.1.1.1");
			Assert.AreNotEqual("", Common.ExecuteScalar.ExistsIp(q.QN_ID.ToString(), "10.1.1.1"));
			Assert.AreEqual("", Common.ExecuteScalar.ExistsIp(q.QN_ID.ToString(), "10.1.1.2"));

			DTOWeb_TB_QUESTIONNAIRE free = Questionnaire("可重复", "1", "0", DateTime.Today, DateTime.Today.AddDays(1));
			Assert.AreEqual(0, Common.ExecuteScalar.ExistsIpPublic(free.QN_ID.ToString()));
		}

		[Test]
		public void ExistsVoteDetail_SaysWhyNoVotesAreTaken()
		{
			DAOWeb_TB_VOTEDETAIL detail = new DAOWeb_TB_VOTEDETAIL();
			DTOWeb_TB_QUESTIONNAIRE empty = Questionnaire("空", "1", "0", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
			// A published questionnaire within its dates but with no question gets the "no
			// questions yet" message.
			Assert.AreEqual("该问卷还没有问题！", detail.ExistsVoteDetail(empty.QN_ID.ToString()));
			DTOWeb_TB_QUESTIONNAIRE over = Questionnaire("过期", "1", "0", DateTime.Today.AddDays(-9), DateTime.Today.AddDays(-2));
			int[] opts;
			// A question is added first so that the end date is the only remaining reason for the
			// "voting has ended" message.
			Question(over.QN_ID, "问题", out opts, "是");
			Assert.AreEqual("该问卷投票已经结束！", detail.ExistsVoteDetail(over.QN_ID.ToString()));
			// With no votes at all, the percentage comes out as "0.00%" rather than failing on the
			// zero total.
			Assert.AreEqual("0.00%", detail.GetVT_LISTCOUNT(0, 0));
		}

		[Test]
		public void Suggestions_ListFilterPageAndDetail()
		{
			string sql = "insert into ProjectSuggestion (name, content, currentStatus, suggestion, suggester, isOpen, addTime) values (@n, @c, '现状', '建议', '张三', 1, @t)";
			// Rows are written with plain SQL, and the name column carries the tag for both the
			// filter and TearDown.
			DBHelper.ExecuteNonQuery(sql, "@n", tag + "道路", "@c", "修路", "@t", new DateTime(2026, 3, 5, 10, 0, 0));
			DBHelper.ExecuteNonQuery(sql, "@n", tag + "公园", "@c", "绿化", "@t", new DateTime(2026, 4, 5, 10, 0, 0));
			DAOWeb_ProjectSuggestion dao = new DAOWeb_ProjectSuggestion();
			Assert.AreEqual(2, dao.SelectByNameAndTimeAndContent(tag, "", "", "").Tables[0].Rows.Count);
			// The row saved at 10:00 on the end day is found, so the end bound covers that whole
			// day.
			DataTable one = dao.SelectByNameAndTimeAndContent(tag, "2026-03-01", "2026-03-05", "").Tables[0];
			Assert.AreEqual(1, one.Rows.Count);
			Assert.AreEqual(tag + "道路", one.Rows[0]["name"]);
			Assert.AreEqual(tag + "公园", dao.SelectByNameAndTimeAndContent(tag, "", "", "绿化").Tables[0].Rows[0]["name"]);
			// The paged overload with 1 and 2 returns one of the two matching rows.
			Assert.AreEqual(1, dao.SelectByNameAndTimeAndContent(tag, "", "", "", 1, 2).Tables[0].Rows.Count);
			DataRow row = dao.Select(Convert.ToInt32(one.Rows[0]["id"])).Tables[0].Rows[0];
			Assert.AreEqual("张三", row["suggester"]);
			Assert.AreEqual(1, Convert.ToInt32(row["isOpen"]));
		}

		[Test]
		public void Forum_ListAuditQueryDelete()
		{
			// TearDown does not clean Web_Content, so this article row is deleted in the finally
			// block even when an assert fails.
			int contentId = DBHelper.ExecuteInsert("insert into Web_Content (TITLE) values (@t)", "@t", tag + "文章");
			try
			{
				// `User` is quoted with backticks and now() is called, which is MySQL syntax like
				// the rest of these inserts.
				string sql = "insert into InfoForum (ContentID, Memo, IP, `User`, Status, AddTime) values (@c, @m, @ip, @u, 0, now())";
				DBHelper.ExecuteNonQuery(sql, "@c", contentId, "@m", tag + "好文章", "@ip", "10.2.0.1", "@u", "李四");
				DBHelper.ExecuteNonQuery(sql, "@c", contentId, "@m", tag + "一般", "@ip", "10.2.0.2", "@u", "王五");
				DAOWeb_InfoForum dao = new DAOWeb_InfoForum();
				// the where clause the forum page builds from the query page's fields
				string where = "Memo like'%" + tag + "%' and `User`  like '%李%'";
				DataTable found = dao.SelectBycondition(where).Tables[0];
				Assert.AreEqual(1, found.Rows.Count);
				// Columns are read by position: 0 is the comment id and 1 the article id.
				// SelectByid gives IP at 3, user at 4 and Status at 5.
				int id = Convert.ToInt32(found.Rows[0].ItemArray[0]);
				Assert.AreEqual(contentId, Convert.ToInt32(found.Rows[0].ItemArray[1]));
				Assert.AreEqual("10.2.0.1", dao.SelectByid(id).Tables[0].Rows[0].ItemArray[3]);
				Assert.AreEqual("李四", dao.SelectByid(id).Tables[0].Rows[0].ItemArray[4]);
				// Setting status 1 on a comment that was inserted with 0 marks it audited, and
				// SelectByStatusId then finds it with Status=1.
				Assert.AreEqual(1, dao.UpdateInfoForum(id, 1));
				Assert.AreEqual(1, Convert.ToInt32(dao.SelectByid(id).Tables[0].Rows[0].ItemArray[5]));
				Assert.AreEqual(1, dao.SelectByStatusId("Status=1 and Memo like '" + tag + "%'", 10, 1).Tables[0].Rows.Count);
				Assert.AreEqual(1, dao.DeleteInfoForum(id));
				// Only the deleted comment is gone. The other comment stays, and the article still
				// reads back with its title in column 1.
				Assert.AreEqual(1, dao.SelectBycondition("Memo like '" + tag + "%'").Tables[0].Rows.Count);
				Assert.AreEqual(tag + "文章", new DAOWeb_Content().GetContentBycontentID(contentId).Tables[0].Rows[0].ItemArray[1]);
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from Web_Content where contentID = @id", "@id", contentId);
			}
		}

		[Test]
		public void Appraisal_DepartmentsCountsAndSuggestions()
		{
			DAOWeb_TB_APPRAISEDEPT depts = new DAOWeb_TB_APPRAISEDEPT();
			DTOWeb_TB_APPRAISEDEPT d = new DTOWeb_TB_APPRAISEDEPT();
			d.AD_NAME = tag + "税务局";
			d.AD_SEQUENCE = -999999;
			Assert.AreEqual(1, depts.Add(d));
			int count;
			// The department id is taken from the first row of the list because Add returns a row
			// count.
			DataTable page = depts.SelectViewBySortID(20, 1, out count).Tables[0];
			int adId = Convert.ToInt32(page.Rows[0]["ad_id"]);
			Assert.AreEqual(tag + "税务局", page.Rows[0]["ad_name"]);
			d.AD_ID = adId;
			d.AD_NAME = tag + "地税局";
			Assert.AreEqual(1, depts.Update(d));
			Assert.AreEqual(1, depts.UpdateOrder(adId.ToString(), "-999998"));
			Assert.AreEqual(-999998, depts.GetModel(adId).AD_SEQUENCE);
			// Setting Dt_id narrows SelectViewBySortID to that one department, so both the page
			// and count hold 1.
			depts.Dt_id = adId.ToString();
			Assert.AreEqual(1, depts.SelectViewBySortID(20, 1, out count).Tables[0].Rows.Count);
			Assert.AreEqual(1, count);

			string sql = "insert into TB_APPRAISE (AD_ID, AP_RESULT, AP_IDEA, AP_TIME) values (@ad, @r, @i, @t)";
			DBHelper.ExecuteNonQuery(sql, "@ad", adId, "@r", 1, "@i", "服务好", "@t", new DateTime(2026, 5, 1, 9, 0, 0));
			DBHelper.ExecuteNonQuery(sql, "@ad", adId, "@r", 1, "@i", "很好", "@t", new DateTime(2026, 6, 1, 9, 0, 0));
			DBHelper.ExecuteNonQuery(sql, "@ad", adId, "@r", 3, "@i", "太慢", "@t", new DateTime(2026, 6, 2, 9, 0, 0));
			DAOWeb_TB_APPRAISE ap = new DAOWeb_TB_APPRAISE();
			// Counts appraisals of the department with the given result. With no dates set, both
			// result-1 rows count, giving "2".
			Assert.AreEqual("2", ap.GetCountByDTID(adId.ToString(), "1"));
			// Once Begin and End are set, only rows in that range count. The end day's 09:00 row
			// is included, so results 1 and 3 each give "1" and result 2 gives "0".
			ap.Begin = "2026-06-01";
			ap.End = "2026-06-02";
			Assert.AreEqual("1", ap.GetCountByDTID(adId.ToString(), "1"));
			Assert.AreEqual("1", ap.GetCountByDTID(adId.ToString(), "3"));
			Assert.AreEqual("0", ap.GetCountByDTID(adId.ToString(), "2"));
			DataTable list = ap.GetLlistByDTID(20, 1, out count, adId.ToString(), "2026-06-01", "2026-06-30").Tables[0];
			Assert.AreEqual(2, count);
			// The test expects the latest appraisal first. Its result 3 is shown as "不满意"
			// (dissatisfied).
			Assert.AreEqual("不满意", list.Rows[0]["RESULTNAME"]);
			DTOWeb_TB_APPRAISE one = ap.GetModel(Convert.ToInt32(list.Rows[0]["AP_ID"]));
			Assert.AreEqual("太慢", one.AP_IDEA);
			Assert.AreEqual(new DateTime(2026, 6, 2), one.AP_TIME.Date);

			// Deleting the department is expected to remove its appraisals too, as the count below
			// checks.
			Assert.AreEqual(1, depts.Delete(adId));
			Assert.IsNull(depts.GetModel(adId));
			Assert.AreEqual(0, Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_APPRAISE where AD_ID = @id", "@id", adId)));
		}

		[Test]
		public void OnlineConsultation_AddAndRead()
		{
			DAO_LHJ_CONNWORK dao = new DAO_LHJ_CONNWORK();
			DTO_LHJ_CONNWORK c = new DTO_LHJ_CONNWORK();
			c.Name = "赵六";
			c.Tel = "123";
			c.Address = "某路1号";
			c.Email = "a@b.cn";
			c.Title = tag + "咨询";
			c.Content = "如何办理";
			// InsertLHJ_CONNWORK returns the new row's id, which is used below to read the record
			// back.
			int id = dao.InsertLHJ_CONNWORK(c);
			Assert.Greater(id, 0);
			DTO_LHJ_CONNWORK back = dao.GetDTOLHJ_CONNWORKByID(id.ToString());
			Assert.AreEqual("赵六", back.Name);
			Assert.AreEqual(tag + "咨询", back.Title);
			Assert.AreEqual("如何办理", back.Content);
		}
	}
}

// Group send of subscriptions: each published article of a subscribed section goes once to each subscriber,
// by e-mail (appSettings MailServer, MailFrom, MailUser, MailPass) or as a short message queued in TB_MsgSend; logged in Web_SubscibeLog.
using System;
using System.Configuration;
using System.Data;
using System.Net;
using System.Net.Mail;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_SendInfo
	{
		/// <summary>Articles not yet sent to a subscriber of the given type (1 e-mail, 2 short message).</summary>
		private static DataTable Pending(int type)
		{
			return DBHelper.ExecuteDataTable("select s.US_ID, s.SubjectID, u.US_EMAIL, u.US_CELLPHONENUMBER, c.contentID, c.TITLE, c.CONTENT " +
				"from Web_Subscibe s inner join TB_USER u on u.US_ID = s.US_ID " +
				"inner join TB_SUBJECT t on t.ID = s.SubjectID and t.IS_BOOK = 1 " +
				"inner join Web_ContentSubject cs on cs.SubjectID = s.SubjectID and cs.Check_Status = 1 " +
				"inner join Web_Content c on c.contentID = cs.ContentID " +
				"where s.type = @type and not exists (select 1 from Web_SubscibeLog l where l.US_ID = s.US_ID and l.contentID = c.contentID and l.SendType = @type) " +
				"order by s.US_ID, c.contentID", "@type", type);
		}

		private static void Log(DataRow r, string sendTo, int type, bool sent)
		{
			DBHelper.ExecuteNonQuery("insert into Web_SubscibeLog (US_ID, contentID, SubjectID, SendTo, SendTime, SendType, IsToSend) " +
				"values (@us, @content, @subject, @to, now(), @type, @sent)", "@us", r["US_ID"], "@content", r["contentID"], "@subject", r["SubjectID"],
				"@to", sendTo, "@type", type.ToString(), "@sent", sent ? 1 : 0);
		}

		/// <summary>Mails the new articles to the e-mail subscribers; returns the number of mails that went out.</summary>
		public int SendMail()
		{
			int sent = 0;
			string server = ConfigurationManager.AppSettings["MailServer"];
			string from = ConfigurationManager.AppSettings["MailFrom"];
			string user = ConfigurationManager.AppSettings["MailUser"];
			string pass = ConfigurationManager.AppSettings["MailPass"];
			foreach (DataRow r in Pending(1).Rows)
			{
				string to = r["US_EMAIL"].ToString().Trim();
				bool ok = false;
				if (to != "")
				{
					try
					{
						using (MailMessage mail = new MailMessage(from, to, r["TITLE"].ToString(), r["CONTENT"].ToString()))
						{
							mail.IsBodyHtml = true;
							mail.BodyEncoding = System.Text.Encoding.UTF8;
							mail.SubjectEncoding = System.Text.Encoding.UTF8;
							SmtpClient smtp = new SmtpClient(server);
							smtp.Timeout = 10000;
							if (!String.IsNullOrEmpty(user) && !String.IsNullOrEmpty(pass))
								smtp.Credentials = new NetworkCredential(user, pass);
							smtp.Send(mail);
						}
						ok = true;
						sent++;
					}
					catch (Exception)
					{
						ok = false;
					}
				}
				Log(r, to, 1, ok);
			}
			return sent;
		}

		/// <summary>Queues a short message for each new article to the short-message subscribers; returns the number queued.</summary>
		public int SendSms()
		{
			int sent = 0;
			foreach (DataRow r in Pending(2).Rows)
			{
				string phone = r["US_CELLPHONENUMBER"].ToString().Trim();
				bool ok = phone != "";
				if (ok)
				{
					DBHelper.ExecuteNonQuery("insert into TB_MsgSend (Msg_Phone, Msg_Content, Msg_SendTime, Msg_Flag, Msg_CreateTime) values (@phone, @content, null, '0', now())",
						"@phone", phone, "@content", "您订阅的栏目有新信息：" + r["TITLE"]);
					sent++;
				}
				Log(r, phone, 2, ok);
			}
			return sent;
		}
	}
}

// Links of mailboxes to the sections of the officials who answer them (table TB_WARDEN).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAO_TB_WARDEN
	{
		public int Add(DTO_TB_WARDEN dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_WARDEN (MailBox_CPID, Subject_ID) values (@cp, @subject)",
				"@cp", dto.MailBox_CPID, "@subject", dto.Subject_ID);
		}

		/// <summary>Changes the official of a mailbox.</summary>
		public int Update(DTO_TB_WARDEN dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_WARDEN set Subject_ID = @subject where MailBox_CPID = @cp",
				"@subject", dto.Subject_ID, "@cp", dto.MailBox_CPID);
		}

		/// <summary>Deletes the links of a mailbox.</summary>
		public int Delete(int mailboxId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_WARDEN where MailBox_CPID = @cp", "@cp", mailboxId);
		}

		/// <summary>The link of a mailbox; null when it has none.</summary>
		public DTO_TB_WARDEN GetModel(string mailboxId)
		{
			return GetModel("", mailboxId);
		}

		/// <summary>The link of an official's section and/or of a mailbox (empty means any); null when there is none.</summary>
		public DTO_TB_WARDEN GetModel(string subjectId, string mailboxId)
		{
			DalWhere where = new DalWhere();
			where.Add("Subject_ID = @subject", "@subject", subjectId);
			where.Add("MailBox_CPID = @cp", "@cp", mailboxId);
			if (where.Sql == "")
				return null;
			DataTable table = DBHelper.ExecuteDataTable("select * from TB_WARDEN" + where.Sql + " order by WD_ID limit 1", where.Args());
			if (table.Rows.Count == 0)
				return null;
			DTO_TB_WARDEN dto = new DTO_TB_WARDEN();
			dto.MailBox_CPID = Convert.ToInt32(table.Rows[0]["MailBox_CPID"]);
			dto.Subject_ID = Convert.ToInt32(table.Rows[0]["Subject_ID"]);
			return dto;
		}
	}
}

// Mailboxes of officials and departments (table Web_Mailbox), grouped by category (MailSortId -> Web_PubTypeDict).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_Mailbox
	{
		private bool _withInvalid;

		/// <summary>A DAO whose lists also show mailboxes that are no longer valid.</summary>
		public DAOWeb_Mailbox CreateMailboxWithInvalidDao()
		{
			DAOWeb_Mailbox dao = new DAOWeb_Mailbox();
			dao._withInvalid = true;
			return dao;
		}

		private static object[] Args(DTOWeb_Mailbox dto)
		{
			return new object[] { "@id", dto.Id, "@sort", dto.MailSortId, "@user", dto.MailUser, "@userId", dto.MailUserId,
				"@dept", dto.Dept, "@deptId", dto.DeptId, "@position", dto.Position, "@job", dto.Job, "@memo", dto.Memo,
				"@seq", dto.Sequence, "@valid", dto.IsValid, "@created", dto.CreateTime == DateTime.MinValue ? DateTime.Now : dto.CreateTime,
				"@commonWork", dto.commonWork, "@dealTime", dto.deal_time };
		}

		/// <summary>Adds a mailbox (valid unless the DTO says otherwise, sorted last unless a sequence is given); returns the new id.</summary>
		public int Add(DTOWeb_Mailbox dto)
		{
			if (dto.Sequence == 0)
				dto.Sequence = 999;
			return DBHelper.ExecuteInsert("insert into Web_Mailbox (MailSortId, MailUser, MailUserId, Dept, DeptId, Position, Job, Memo, " +
				"Sequence, IsValid, CreateTime, commonWork, deal_time) values (@sort, @user, @userId, @dept, @deptId, @position, @job, @memo, " +
				"@seq, @valid, @created, @commonWork, @dealTime)", Args(dto));
		}

		/// <summary>The id of the newest mailbox.</summary>
		public int GetId()
		{
			object id = DBHelper.ExecuteScalar("select max(id) from Web_Mailbox");
			return id == null ? 0 : Convert.ToInt32(id);
		}

		public int Update(DTOWeb_Mailbox dto)
		{
			return DBHelper.ExecuteNonQuery("update Web_Mailbox set MailSortId = @sort, MailUser = @user, MailUserId = @userId, Dept = @dept, " +
				"DeptId = @deptId, Position = @position, Job = @job, Memo = @memo, Sequence = @seq, IsValid = @valid, " +
				"commonWork = @commonWork, deal_time = @dealTime where id = @id", Args(dto));
		}

		/// <summary>Deletes a mailbox.</summary>
		public int Delete(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_Mailbox where id = @id", "@id", id);
		}

		public int UpdateSequence(int id, int sequence)
		{
			return DBHelper.ExecuteNonQuery("update Web_Mailbox set Sequence = @seq where id = @id", "@seq", sequence, "@id", id);
		}

		/// <summary>One mailbox (id, mailSortId, mailUser, dept, deptId, ...).</summary>
		public DataSet Select(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_Mailbox where id = @id", "@id", id);
		}

		/// <summary>The mailbox a letter (CP_ID) was written to.</summary>
		public DataSet GetRecordByMaiboxCpID(string cpId)
		{
			return DBHelper.ExecuteDataSet("select * from Web_Mailbox where id = @id", "@id", Convert.ToInt32(cpId));
		}

		public DTOWeb_Mailbox GetModel(int id)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from Web_Mailbox where id = @id", "@id", id);
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_Mailbox dto = new DTOWeb_Mailbox();
			dto.Id = Convert.ToInt32(row["id"]);
			dto.MailSortId = row.IsNull("MailSortId") ? 0 : Convert.ToInt32(row["MailSortId"]);
			dto.MailUser = Convert.ToString(row["MailUser"]);
			dto.MailUserId = row.IsNull("MailUserId") ? 0 : Convert.ToInt32(row["MailUserId"]);
			dto.Dept = Convert.ToString(row["Dept"]);
			dto.DeptId = row.IsNull("DeptId") ? 0 : Convert.ToInt32(row["DeptId"]);
			dto.Position = Convert.ToString(row["Position"]);
			dto.Job = Convert.ToString(row["Job"]);
			dto.Memo = Convert.ToString(row["Memo"]);
			dto.Sequence = Convert.ToInt32(row["Sequence"]);
			dto.IsValid = Convert.ToInt32(row["IsValid"]);
			dto.CreateTime = row.IsNull("CreateTime") ? DateTime.MinValue : Convert.ToDateTime(row["CreateTime"]);
			dto.commonWork = Convert.ToString(row["commonWork"]);
			dto.deal_time = Convert.ToString(row["deal_time"]);
			return dto;
		}

		private string SortFrom()
		{
			return "from Web_Mailbox where MailSortId = @sort" + (_withInvalid ? "" : " and IsValid = 1");
		}

		private const string Order = "order by Sequence, id";

		/// <summary>The mailboxes of a category (only valid ones unless made by CreateMailboxWithInvalidDao).</summary>
		public DataSet SelectBySortId(int sortId)
		{
			return DBHelper.ExecuteDataSet("select * " + SortFrom() + " " + Order, "@sort", sortId);
		}

		/// <summary>Page pageIndex (from 1) of the mailboxes of a category.</summary>
		public DataSet SelectBySortId(int sortId, int pageSize, int pageIndex)
		{
			int count = 0;
			return SelectBySortId(sortId, pageSize, pageIndex, out count);
		}

		/// <summary>Page pageIndex (from 1) of the mailboxes of a category, with the total count.</summary>
		public DataSet SelectBySortId(int sortId, int pageSize, int pageIndex, out int count)
		{
			count = 0;
			return DalPage.Query("select *", SortFrom(), Order, new object[] { "@sort", sortId }, pageSize, pageIndex, ref count);
		}
	}
}

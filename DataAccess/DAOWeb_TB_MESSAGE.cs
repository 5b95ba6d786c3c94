// Messages to applicants and citizens (table TB_MESSAGE); MA_TABLE / MA_PRIMARYID name the row they are about.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_MESSAGE
	{
		/// <summary>Stores a message; returns 1 when stored.</summary>
		public int Add(DTOWeb_TB_MESSAGE dto)
		{
			// An unset MA_SENDTIME (DateTime.MinValue) is stored as the current time and an unset
			// MA_RECEIVETIME as null, which GetModel turns back into MinValue. The result is the
			// row count from ExecuteNonQuery, not the new MA_ID.
			return DBHelper.ExecuteNonQuery("insert into TB_MESSAGE (MA_TITLE, MA_CONTENT, MA_SENDERID, MA_SENDERNAME, MA_SENDERDESC, MA_SENDTIME, " +
				"MA_RECEIVERID, MA_RECEIVERNAME, MA_RECEIVETIME, MA_TYPE, MA_ISNEW, MA_PRIMARYID, MA_TABLE) values (@title, @content, @senderId, " +
				"@senderName, @senderDesc, @sendTime, @receiverId, @receiverName, @receiveTime, @type, @isNew, @primaryId, @table)",
				"@title", dto.MA_TITLE, "@content", dto.MA_CONTENT, "@senderId", dto.MA_SENDERID, "@senderName", dto.MA_SENDERNAME,
				"@senderDesc", dto.MA_SENDERDESC, "@sendTime", dto.MA_SENDTIME == DateTime.MinValue ? DateTime.Now : dto.MA_SENDTIME,
				"@receiverId", dto.MA_RECEIVERID, "@receiverName", dto.MA_RECEIVERNAME,
				"@receiveTime", dto.MA_RECEIVETIME == DateTime.MinValue ? (object)null : dto.MA_RECEIVETIME,
				"@type", dto.MA_TYPE, "@isNew", dto.MA_ISNEW, "@primaryId", dto.MA_PRIMARYID, "@table", dto.MA_TABLE);
		}

		/// <summary>
		/// GetModel returns null when no row has maId; otherwise it copies every column of the one
		/// row into a new DTO.
		/// </summary>
		public DTOWeb_TB_MESSAGE GetModel(int maId)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from TB_MESSAGE where MA_ID = @id", "@id", maId);
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_MESSAGE dto = new DTOWeb_TB_MESSAGE();
			dto.MA_ID = Convert.ToInt32(row["MA_ID"]);
			// Convert.ToString turns a null column (DBNull) into an empty string, so the text
			// fields of the result are never null.
			dto.MA_TITLE = Convert.ToString(row["MA_TITLE"]);
			dto.MA_CONTENT = Convert.ToString(row["MA_CONTENT"]);
			dto.MA_SENDERID = Convert.ToString(row["MA_SENDERID"]);
			dto.MA_SENDERNAME = Convert.ToString(row["MA_SENDERNAME"]);
			dto.MA_SENDERDESC = Convert.ToString(row["MA_SENDERDESC"]);
			// Null dates become DateTime.MinValue, the value Add reads as unset.
			dto.MA_SENDTIME = row.IsNull("MA_SENDTIME") ? DateTime.MinValue : Convert.ToDateTime(row["MA_SENDTIME"]);
			dto.MA_RECEIVERID = Convert.ToString(row["MA_RECEIVERID"]);
			dto.MA_RECEIVERNAME = Convert.ToString(row["MA_RECEIVERNAME"]);
			dto.MA_RECEIVETIME = row.IsNull("MA_RECEIVETIME") ? DateTime.MinValue : Convert.ToDateTime(row["MA_RECEIVETIME"]);
			dto.MA_TYPE = Convert.ToString(row["MA_TYPE"]);
			dto.MA_ISNEW = Convert.ToString(row["MA_ISNEW"]);
			dto.MA_PRIMARYID = Convert.ToString(row["MA_PRIMARYID"]);
			dto.MA_TABLE = Convert.ToString(row["MA_TABLE"]);
			return dto;
		}

		/// <summary>The messages of one type about one row (MA_PRIMARYID), oldest first; title and content repeat MA_TITLE and MA_CONTENT (EditConnworkSL reads them).</summary>
		public DataSet SelectByPrimaryId(string primaryId, string type)
		{
			// MA_ID after MA_SENDTIME keeps messages sent at the same instant in a fixed order.
			return DBHelper.ExecuteDataSet("select *, MA_TITLE as title, MA_CONTENT as content from TB_MESSAGE where MA_PRIMARYID = @id and MA_TYPE = @type order by MA_SENDTIME, MA_ID",
				"@id", primaryId, "@type", type);
		}

		/// <summary>Marks a message as read; returns the rows changed.</summary>
		public int UpdateIsNew(string maId)
		{
			// A null maId converts to 0 and a non-numeric one throws. MA_RECEIVETIME is set to the
			// database's now() on every call, so marking a message read again moves its receive
			// time.
			return DBHelper.ExecuteNonQuery("update TB_MESSAGE set MA_ISNEW = '1', MA_RECEIVETIME = now() where MA_ID = @id", "@id", Convert.ToInt32(maId));
		}
	}
}

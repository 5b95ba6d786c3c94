// Outgoing short messages (table TB_MsgSend); Msg_Flag 0 waiting, 1 sent; Msg_SendTime empty = send at once.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_MsgSend
	{
		/// <summary>Queues a message to one phone, at sendTime (empty: at once); returns the rows added.</summary>
		public int GetMsg_Insert(string phone, string content, string sendTime)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_MsgSend (Msg_Phone, Msg_Content, Msg_SendTime, Msg_Flag, Msg_CreateTime) " +
				"values (@phone, @content, @time, '0', now())", "@phone", phone.Trim(), "@content", content, "@time", DalPage.Date(sendTime));
		}

		/// <summary>Page pageIndex (from 1) of the messages matching the page's condition ("and Msg_Flag='0'" or ""); total in recordCount.</summary>
		public DataSet GetMsgSend(int pageSize, int pageIndex, ref int recordCount, string strWhere)
		{
			return DalPage.Query("select Msg_ID, Msg_Phone, Msg_Content, Msg_Flag, Msg_SendTime, Msg_CreateTime", "from TB_MsgSend where 1=1 " + strWhere,
				"order by Msg_ID desc", new object[0], pageSize, pageIndex, ref recordCount);
		}

		public int MsgDelete(int msgId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_MsgSend where Msg_ID = @id", "@id", msgId);
		}
	}
}

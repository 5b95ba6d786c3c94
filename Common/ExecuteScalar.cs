// Vote rules of a questionnaire: whether one address may vote once only (QN_IPPUBFLAC), and whether an address has voted.
using System;
using DataBase;

namespace Common
{
	public partial class ExecuteScalar
	{
		/// <summary>1 when the questionnaire lets each IP address vote once only, 0 when an address may vote again.</summary>
		public static int ExistsIpPublic(string qnId)
		{
			object o = DBHelper.ExecuteScalar("select QN_IPPUBFLAC from TB_QUESTIONNAIRE where QN_ID = @id", "@id", Convert.ToInt32(qnId));
			return Convert.ToString(o) == "1" ? 1 : 0;
		}

		/// <summary>The message for an address that has already voted on the questionnaire; "" when it has not.</summary>
		public static string ExistsIp(string qnId, string ip)
		{
			object o = DBHelper.ExecuteScalar("select count(*) from TB_VOTEDETAIL d join TB_VOTE v on v.VT_ID = d.VT_ID where v.VT_QNID = @id and d.VD_IP = @ip",
				"@id", Convert.ToInt32(qnId), "@ip", ip);
			return Convert.ToInt32(o) > 0 ? "您已经投过票了，谢谢参与！" : "";
		}
	}
}

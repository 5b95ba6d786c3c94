// Votes cast (table TB_VOTEDETAIL): record a vote, count the votes of an option, and say whether a questionnaire takes votes.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_VOTEDETAIL
	{
		/// <summary>Records one vote; returns 1 when added.</summary>
		public int InsertTB_VOTEDETAIL(DTOWeb_TB_VOTEDETAIL dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_VOTEDETAIL (VT_ID, VT_LISTID, VD_IP, VD_TIME, VD_EPID) values (@vt, @list, @ip, @time, @ep)",
				"@vt", Convert.ToInt32(dto.VT_ID), "@list", Convert.ToInt32(dto.VT_LISTID), "@ip", dto.VD_IP, "@time", dto.VD_TIME, "@ep", dto.VD_EPID);
		}

		/// <summary>The number of votes an option got.</summary>
		public string GetVT_LISTCOUNT(string listId)
		{
			return Convert.ToString(DBHelper.ExecuteScalar("select count(*) from TB_VOTEDETAIL where VT_LISTID = @id", "@id", Convert.ToInt32(listId)));
		}

		/// <summary>count as a percentage of total ("25.00%"; "0.00%" when nobody voted).</summary>
		public string GetVT_LISTCOUNT(double count, double total)
		{
			double p = total > 0 ? count * 100 / total : 0;
			return p.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "%";
		}

		/// <summary>Why a questionnaire takes no votes now (no questions, before its start or after its end); "" when it does.</summary>
		public string ExistsVoteDetail(string qnId)
		{
			DataTable dt = DBHelper.ExecuteDataTable("select QN_STARTTIME, QN_ENDTIME, (select count(*) from TB_VOTE where VT_QNID = QN_ID) as VT_COUNT " +
				"from TB_QUESTIONNAIRE where QN_ID = @id", "@id", Convert.ToInt32(qnId));
			if (dt.Rows.Count == 0)
				return "该问卷不存在！";
			DataRow r = dt.Rows[0];
			if (Convert.ToInt32(r["VT_COUNT"]) == 0)
				return "该问卷还没有问题！";
			if (!r.IsNull("QN_STARTTIME") && Convert.ToDateTime(r["QN_STARTTIME"]) > DateTime.Now)
				return "该问卷投票尚未开始！";
			if (!r.IsNull("QN_ENDTIME") && Convert.ToDateTime(r["QN_ENDTIME"]) < DateTime.Now)
				return "该问卷投票已经结束！";
			return "";
		}
	}
}

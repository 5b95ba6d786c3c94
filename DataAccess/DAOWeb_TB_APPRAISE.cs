// Appraisals of departments (table TB_APPRAISE): counts by result and a department's appraisals, within the dates Begin and End when set.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_APPRAISE
	{
		private string _begin = "";
		private string _end = "";

		/// <summary>First day counted (text of a date; "" for no limit).</summary>
		public string Begin
		{
			get { return _begin; }
			set { _begin = value; }
		}

		/// <summary>Last day counted (text of a date; "" for no limit).</summary>
		public string End
		{
			get { return _end; }
			set { _end = value; }
		}

		private static DalWhere Period(DalWhere w, string begin, string end)
		{
			DateTime? b = DalPage.Date(begin);
			if (b != null)
				w.Add("AP_TIME >= @begin", "@begin", b.Value.Date);
			DateTime? e = DalPage.Date(end);
			if (e != null)
				w.Add("AP_TIME < @end", "@end", e.Value.Date.AddDays(1));
			return w;
		}

		/// <summary>The departments for a drop-down (ad_id, ad_name).</summary>
		public DataSet GetDdlAppraiseDept()
		{
			return DBHelper.ExecuteDataSet("select AD_ID as ad_id, AD_NAME as ad_name from TB_APPRAISEDEPT order by AD_SEQUENCE, AD_ID");
		}

		/// <summary>How many appraisals of the department have the result (1 satisfied, 2 fair, 3 dissatisfied) between Begin and End.</summary>
		public string GetCountByDTID(string adId, string result)
		{
			DalWhere w = new DalWhere().Add("AD_ID = @ad", "@ad", Convert.ToInt32(adId)).Add("AP_RESULT = @r", "@r", Convert.ToInt32(result));
			Period(w, _begin, _end);
			return Convert.ToString(DBHelper.ExecuteScalar("select count(*) from TB_APPRAISE" + w.Sql, w.Args()));
		}

		/// <summary>Page pageIndex (from 1) of a department's appraisals between the dates given (AP_ID, AP_RESULT, RESULTNAME, AP_IDEA, AP_TIME), with the total count.</summary>
		public DataSet GetLlistByDTID(int pageSize, int pageIndex, out int count, string adId, string begin, string end)
		{
			DalWhere w = Period(new DalWhere().Add("AD_ID = @ad", "@ad", Convert.ToInt32(adId)), begin, end);
			count = 0;
			return DalPage.Query("select AP_ID, AD_ID, AP_RESULT, case AP_RESULT when 1 then '满意' when 2 then '一般' when 3 then '不满意' end as RESULTNAME, AP_IDEA, AP_TIME",
				"from TB_APPRAISE" + w.Sql, "order by AP_TIME desc, AP_ID desc", w.Args(), pageSize, pageIndex, ref count);
		}

		public DTOWeb_TB_APPRAISE GetModel(int id)
		{
			DataTable dt = DBHelper.ExecuteDataTable("select AP_ID, AD_ID, AP_RESULT, AP_IDEA, AP_TIME from TB_APPRAISE where AP_ID = @id", "@id", id);
			if (dt.Rows.Count == 0)
				return null;
			DataRow r = dt.Rows[0];
			DTOWeb_TB_APPRAISE dto = new DTOWeb_TB_APPRAISE();
			dto.AP_ID = Convert.ToInt32(r["AP_ID"]);
			dto.AD_ID = Convert.ToInt32(r["AD_ID"]);
			dto.AP_RESULT = Convert.ToInt32(r["AP_RESULT"]);
			dto.AP_IDEA = r.IsNull("AP_IDEA") ? "" : Convert.ToString(r["AP_IDEA"]);
			dto.AP_TIME = r.IsNull("AP_TIME") ? DateTime.MinValue : Convert.ToDateTime(r["AP_TIME"]);
			return dto;
		}
	}
}

// One row of Web_Module: a menu module of the platform (id, parent, name, order, image, url, help, code).
using System;
using System.Data;

namespace DataCommon
{
	public partial class DTOWeb_Module
	{
		/// <summary>
		/// The string properties default to string.Empty, so a DTO made with the parameterless
		/// constructor has no null strings.
		/// </summary>
		public int ST_ID { get; set; }
		public int ST_PARENTID { get; set; }
		public string ST_NAME { get; set; } = string.Empty;
		public int ST_SEQUENCE { get; set; }
		public string ST_IMAGE { get; set; } = string.Empty;
		public string ST_URL { get; set; } = string.Empty;
		public string ST_FASTHELP { get; set; } = string.Empty;
		public string ST_CODE { get; set; } = string.Empty;
		public string ST_DESC { get; set; } = string.Empty;

		public DTOWeb_Module()
		{
		}

		public DTOWeb_Module(DataRow row)
		{
			// ST_ID has no null check, so a NULL ST_ID makes Convert.ToInt32 throw. The row must
			// also contain all nine columns, because indexing a missing column throws.
			ST_ID = Convert.ToInt32(row["ST_ID"]);
			// A NULL parent or sequence becomes 0.
			ST_PARENTID = row.IsNull("ST_PARENTID") ? 0 : Convert.ToInt32(row["ST_PARENTID"]);
			// DBNull.ToString() returns an empty string, so a NULL text column becomes "" rather
			// than null.
			ST_NAME = row["ST_NAME"].ToString();
			ST_SEQUENCE = row.IsNull("ST_SEQUENCE") ? 0 : Convert.ToInt32(row["ST_SEQUENCE"]);
			ST_IMAGE = row["ST_IMAGE"].ToString();
			ST_URL = row["ST_URL"].ToString();
			ST_FASTHELP = row["ST_FASTHELP"].ToString();
			ST_CODE = row["ST_CODE"].ToString();
			ST_DESC = row["ST_DESC"].ToString();
		}
	}
}

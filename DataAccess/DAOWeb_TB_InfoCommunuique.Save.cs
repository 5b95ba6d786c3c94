// Members of DAOWeb_TB_InfoCommunuique: adding, reading and saving gazette issues (table TB_INFOCOMMUNUIQUE).
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_InfoCommunuique
	{
		/// <summary>
		/// The content of an issue's file, which the page saved under the public site folder (appSettings WebDirPath) at
		/// IC_NAME; DownLoad.aspx serves it from IC_ATTACH. Null when there is no such file.
		/// </summary>
		private static byte[] FileContent(string icName)
		{
			if (icName == null || icName.Trim() == "")
				return null;
			string dir = (ConfigurationManager.AppSettings["WebDirPath"] ?? "web").Trim();
			if (!Path.IsPathRooted(dir) || dir.StartsWith("~"))
				dir = Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, dir.TrimStart('~', '/', '\\'));
			string path = Path.Combine(dir, icName.Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		/// <summary>Adds an issue with the content of its file; returns the rows added (1).</summary>
		public int Add(DTOWeb_TB_InfoCommunuique dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_INFOCOMMUNUIQUE (IC_YEAR, IC_PERIOD, IC_SEQUENCE, IC_COUNT, IC_FILENAME, IC_NAME, IC_ATTACH) " +
				"values (@IC_YEAR, @IC_PERIOD, @IC_SEQUENCE, @IC_COUNT, @IC_FILENAME, @IC_NAME, @IC_ATTACH)",
				"@IC_YEAR", dto.IC_YEAR, "@IC_PERIOD", dto.IC_PERIOD, "@IC_SEQUENCE", dto.IC_SEQUENCE, "@IC_COUNT", dto.IC_COUNT,
				"@IC_FILENAME", dto.IC_FILENAME, "@IC_NAME", dto.IC_NAME, "@IC_ATTACH", FileContent(dto.IC_NAME));
		}

		/// <summary>Saves an issue; a new file replaces the old one, an empty file name keeps it. Returns the rows changed.</summary>
		public int Update(DTOWeb_TB_InfoCommunuique dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_INFOCOMMUNUIQUE set IC_YEAR = @IC_YEAR, IC_PERIOD = @IC_PERIOD, IC_SEQUENCE = @IC_SEQUENCE, " +
				"IC_COUNT = @IC_COUNT, IC_FILENAME = if(@IC_FILENAME = '', IC_FILENAME, @IC_FILENAME), IC_NAME = if(@IC_FILENAME = '', IC_NAME, @IC_NAME), " +
				"IC_ATTACH = if(@IC_FILENAME = '', IC_ATTACH, @IC_ATTACH) " +
				"where IC_ID = @IC_ID",
				"@IC_ID", dto.IC_ID, "@IC_YEAR", dto.IC_YEAR, "@IC_PERIOD", dto.IC_PERIOD, "@IC_SEQUENCE", dto.IC_SEQUENCE, "@IC_COUNT", dto.IC_COUNT,
				"@IC_FILENAME", dto.IC_FILENAME ?? "", "@IC_NAME", dto.IC_NAME, "@IC_ATTACH", FileContent(dto.IC_NAME));
		}

		/// <summary>One issue without its file content; null when there is none.</summary>
		public DTOWeb_TB_InfoCommunuique GetModel(int icId)
		{
			DataTable table = DBHelper.ExecuteDataTable("select IC_ID, IC_YEAR, IC_PERIOD, IC_SEQUENCE, IC_COUNT, IC_FILENAME, IC_NAME " +
				"from TB_INFOCOMMUNUIQUE where IC_ID = @id", "@id", icId);
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_InfoCommunuique dto = new DTOWeb_TB_InfoCommunuique();
			dto.IC_ID = Convert.ToInt32(row["IC_ID"]);
			dto.IC_YEAR = Convert.ToString(row["IC_YEAR"]);
			dto.IC_PERIOD = Convert.ToString(row["IC_PERIOD"]);
			dto.IC_SEQUENCE = row.IsNull("IC_SEQUENCE") ? 0 : Convert.ToInt32(row["IC_SEQUENCE"]);
			dto.IC_COUNT = row.IsNull("IC_COUNT") ? 0 : Convert.ToInt32(row["IC_COUNT"]);
			dto.IC_FILENAME = Convert.ToString(row["IC_FILENAME"]);
			dto.IC_NAME = Convert.ToString(row["IC_NAME"]);
			return dto;
		}
	}
}

// Reads typed values out of a DataRow for the DTO constructors that take a row.
using System;
using System.Data;

namespace DataCommon
{
	internal static class DtoRow
	{
		private static bool Has(DataRow row, string column)
		{
			return row.Table.Columns.Contains(column) && !row.IsNull(column);
		}

		public static string Str(DataRow row, string column)
		{
			return Has(row, column) ? Convert.ToString(row[column]) : null;
		}

		public static int Int(DataRow row, string column)
		{
			return Has(row, column) ? Convert.ToInt32(row[column]) : 0;
		}

		public static DateTime Date(DataRow row, string column)
		{
			return Has(row, column) ? Convert.ToDateTime(row[column]) : DateTime.MinValue;
		}
	}
}

// Members of DAOWeb_TB_ADVFORM: adding and saving advertisement positions (table TB_ADVPOSITION) from the position form.
using System;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_ADVFORM
	{
		/// <summary>
		/// Turns a size typed in the form into a column value. Null, empty or blank text gives
		/// null; otherwise the trimmed text is read as an int. For example, " 120 " gives 120,
		/// while "12px" throws FormatException.
		/// </summary>
		private static object Size(string text)
		{
			return text == null || text.Trim() == "" ? null : (object)Convert.ToInt32(text.Trim());
		}

		private static object[] PositionArgs(DTOWeb_TB_ADVPOSITION dto)
		{
			return new object[] { "@AP_ID", dto.AP_ID, "@AP_NAME", dto.AP_NAME, "@AP_CODE", dto.AP_CODE, "@AP_HEIGHT", Size(dto.AP_HEIGHT),
				"@AP_WIDTH", Size(dto.AP_WIDTH), "@AP_MEMO", dto.AP_MEMO, "@AP_DISPLAY", dto.AP_DISPLAY, "@AP_FORM", dto.AP_FORM,
				"@AP_TYPE", dto.AP_TYPE, "@AP_FILENAME", dto.AP_FILENAME, "@AP_FILEPATH", dto.AP_FILEPATH };
		}

		/// <summary>Adds a position; returns the new AP_ID.</summary>
		public int InsertAdvForm(DTOWeb_TB_ADVPOSITION dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_ADVPOSITION (AP_NAME, AP_CODE, AP_HEIGHT, AP_WIDTH, AP_MEMO, AP_DISPLAY, AP_FORM, AP_TYPE, " +
				"AP_FILENAME, AP_FILEPATH) values (@AP_NAME, @AP_CODE, @AP_HEIGHT, @AP_WIDTH, @AP_MEMO, @AP_DISPLAY, @AP_FORM, @AP_TYPE, " +
				"@AP_FILENAME, @AP_FILEPATH)", PositionArgs(dto));
		}

		/// <summary>Saves a position; returns the rows changed.</summary>
		public int UpDateAdvForm(DTOWeb_TB_ADVPOSITION dto)
		{
			// Height and width pass through Size here as well, so clearing either field in the
			// form stores null in its column.
			return DBHelper.ExecuteNonQuery("update TB_ADVPOSITION set AP_NAME = @AP_NAME, AP_CODE = @AP_CODE, AP_HEIGHT = @AP_HEIGHT, " +
				"AP_WIDTH = @AP_WIDTH, AP_MEMO = @AP_MEMO, AP_DISPLAY = @AP_DISPLAY, AP_FORM = @AP_FORM, AP_TYPE = @AP_TYPE, " +
				"AP_FILENAME = @AP_FILENAME, AP_FILEPATH = @AP_FILEPATH where AP_ID = @AP_ID", PositionArgs(dto));
		}
	}
}

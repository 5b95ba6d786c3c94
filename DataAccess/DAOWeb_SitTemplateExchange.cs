// Site templates (table TB_SitTemplateExchange): named sets of home, list and detail page addresses.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_SitTemplateExchange
	{
		private const string Columns = "ID, Name, MainPageHtml, ListPageHtml, DetailPageHtml, AddTime, Memo";

		/// <summary>Adds a site template; returns the number of rows added.</summary>
		public int InsertSiteTemplateExchange(DTOWeb_SitTemplateExchange dto)
		{
			return DBHelper.ExecuteNonQuery(
				"insert into TB_SitTemplateExchange (Name, MainPageHtml, ListPageHtml, DetailPageHtml, AddTime, Memo) " +
				"values (@Name, @MainPageHtml, @ListPageHtml, @DetailPageHtml, @AddTime, @Memo)",
				"@Name", dto.Name, "@MainPageHtml", dto.MainPageHtml, "@ListPageHtml", dto.ListPageHtml,
				"@DetailPageHtml", dto.DetailPageHtml, "@AddTime", dto.AddTime, "@Memo", dto.Memo);
		}

		/// <summary>Changes a site template; returns the number of rows changed.</summary>
		public int Update(DTOWeb_SitTemplateExchange dto)
		{
			return DBHelper.ExecuteNonQuery(
				"update TB_SitTemplateExchange set Name = @Name, MainPageHtml = @MainPageHtml, ListPageHtml = @ListPageHtml, " +
				"DetailPageHtml = @DetailPageHtml, AddTime = @AddTime, Memo = @Memo where ID = @ID",
				"@Name", dto.Name, "@MainPageHtml", dto.MainPageHtml, "@ListPageHtml", dto.ListPageHtml,
				"@DetailPageHtml", dto.DetailPageHtml, "@AddTime", dto.AddTime, "@Memo", dto.Memo, "@ID", dto.ID);
		}

		public int DeleteSiteTemplate(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_SitTemplateExchange where ID = @id", "@id", id);
		}

		/// <summary>One site template, columns in the order ID, Name, MainPageHtml, ListPageHtml, DetailPageHtml, AddTime, Memo.</summary>
		public DataSet SelectSiteTemplateBySiteTemplateID(int id)
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SitTemplateExchange where ID = @id", "@id", id);
		}

		public DataSet GetAllSitTemplateExchange()
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SitTemplateExchange order by ID desc");
		}

		/// <summary>Page pageIndex (from 1) of the site templates, pageSize to a page.</summary>
		public DataSet SelectBySortId(int pageSize, int pageIndex)
		{
			if (pageSize <= 0)
				pageSize = 10;
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SitTemplateExchange order by ID desc limit @offset, @size",
				"@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}
	}
}

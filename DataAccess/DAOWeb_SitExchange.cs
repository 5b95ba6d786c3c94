// Sub-sites (table TB_SitExchange); the site templates they are made from come from TB_SitTemplateExchange.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_SitExchange
	{
		private const string Columns = "ID, Name, MainPageHtml, ListPageHtml, DetailPageHtml, Domain, DirPath, ColumnRootId, AddTime, AddUserName, Memo";

		/// <summary>The site templates to start a site from: ID, Name.</summary>
		public DataSet GetSitExchangeName()
		{
			return DBHelper.ExecuteDataSet("select ID, Name from TB_SitTemplateExchange order by ID");
		}

		/// <summary>The page addresses of one site template: MainPageHtml, ListPageHtml, DetailPageHtml (in that order).</summary>
		public DataSet GetSitExchangeHtml(int templateId)
		{
			return DBHelper.ExecuteDataSet("select MainPageHtml, ListPageHtml, DetailPageHtml from TB_SitTemplateExchange where ID = @id", "@id", templateId);
		}

		/// <summary>Adds a site; returns the number of rows added.</summary>
		public int InsertSiteExchange(DTOWeb_SitExchange dto)
		{
			return DBHelper.ExecuteNonQuery(
				"insert into TB_SitExchange (Name, MainPageHtml, ListPageHtml, DetailPageHtml, Domain, DirPath, ColumnRootId, AddTime, AddUserName, Memo) " +
				"values (@Name, @MainPageHtml, @ListPageHtml, @DetailPageHtml, @Domain, @DirPath, @ColumnRootId, @AddTime, @AddUserName, @Memo)",
				"@Name", dto.Name, "@MainPageHtml", dto.MainPageHtml, "@ListPageHtml", dto.ListPageHtml, "@DetailPageHtml", dto.DetailPageHtml,
				"@Domain", dto.Domain, "@DirPath", dto.DirPath, "@ColumnRootId", dto.ColumnRootId, "@AddTime", dto.AddTime,
				"@AddUserName", dto.AddUserName, "@Memo", dto.Memo);
		}

		/// <summary>Changes a site (all but its name); returns the number of rows changed.</summary>
		public int Update(DTOWeb_SitExchange dto)
		{
			return DBHelper.ExecuteNonQuery(
				"update TB_SitExchange set MainPageHtml = @MainPageHtml, ListPageHtml = @ListPageHtml, DetailPageHtml = @DetailPageHtml, " +
				"Domain = @Domain, DirPath = @DirPath, ColumnRootId = @ColumnRootId, AddTime = @AddTime, AddUserName = @AddUserName, Memo = @Memo " +
				"where ID = @ID",
				"@MainPageHtml", dto.MainPageHtml, "@ListPageHtml", dto.ListPageHtml, "@DetailPageHtml", dto.DetailPageHtml,
				"@Domain", dto.Domain, "@DirPath", dto.DirPath, "@ColumnRootId", dto.ColumnRootId, "@AddTime", dto.AddTime,
				"@AddUserName", dto.AddUserName, "@Memo", dto.Memo, "@ID", dto.ID);
		}

		public int DeleteSite(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_SitExchange where ID = @id", "@id", id);
		}

		/// <summary>One site, columns in the order ID, Name, MainPageHtml, ListPageHtml, DetailPageHtml, Domain, DirPath, ColumnRootId, AddTime, AddUserName, Memo.</summary>
		public DataSet SelectSiteBySiteID(int id)
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SitExchange where ID = @id", "@id", id);
		}

		public DataSet GetAllSitExchange()
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SitExchange order by ID desc");
		}

		/// <summary>Page pageIndex (from 1) of the sites, pageSize to a page.</summary>
		public DataSet SelectBySortId(int pageSize, int pageIndex)
		{
			if (pageSize <= 0)
				pageSize = 10;
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SitExchange order by ID desc limit @offset, @size",
				"@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}
	}
}

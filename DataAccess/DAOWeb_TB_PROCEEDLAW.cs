// Laws (content items) linked to proceedings: table TB_PROCEEDLAW.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_PROCEEDLAW
	{
		public int insertTB_PROCEEDLAW(DTOWeb_TB_PROCEEDLAW dto)
		{
			// PR_NAME is stored in the link row as given, beside PR_ID and CONTENTID.
			return DBHelper.ExecuteNonQuery("insert into TB_PROCEEDLAW (PR_ID, PR_NAME, CONTENTID) values (@pr, @name, @ct)",
				"@pr", dto.PR_ID, "@name", dto.PR_NAME, "@ct", dto.CONTENTID);
		}

		public int DeleteTB_PROCEEDLAWByPL_ID(int plId)
		{
			// Removes one link by its own id; the proceeding and the content item stay.
			return DBHelper.ExecuteNonQuery("delete from TB_PROCEEDLAW where PL_ID=@id", "@id", plId);
		}

		/// <summary>The laws of search.PR_ID (one page when IsPagination); sets RecordCount when IsGetRecordCount.</summary>
		public DataSet SelectViewPage(DTOWeb_TB_PROCEEDLAW search)
		{
			// The count reads TB_PROCEEDLAW alone while the list left-joins Web_Content, so a link
			// whose content item is gone is still counted and listed with a null CT_TITLE.
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_PROCEEDLAW where PR_ID=@pr", "@pr", search.PR_ID));
			string sql = "select l.PL_ID, l.PR_ID, l.PR_NAME, l.CONTENTID, c.TITLE as CT_TITLE from TB_PROCEEDLAW l left join Web_Content c on c.contentID=l.CONTENTID where l.PR_ID=@pr order by l.PL_ID";
			// Without IsPagination every link of the proceeding is returned.
			if (!search.IsPagination)
				return DBHelper.ExecuteDataSet(sql, "@pr", search.PR_ID);
			// CurrentPage and PageSize are used as given, with no defaults: page 3 with size 10
			// gives offset 20, rows 21 to 30.
			return DBHelper.ExecuteDataSet(sql + " limit @offset, @size", "@pr", search.PR_ID,
				"@offset", (search.CurrentPage - 1) * search.PageSize, "@size", search.PageSize);
		}
	}
}

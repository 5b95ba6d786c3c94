// Sorts (categories) of proceedings: table TB_SORTWORK.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_SORTWORK
	{
		/// <summary>
		/// Adds a sort from dto.SW_NAME and dto.SW_SEQUENCE only; SW_ID is not in the column list,
		/// so any value in dto.SW_ID is ignored.
		/// </summary>
		public int insertSortWork(DTOWeb_TB_SORTWORK dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_SORTWORK (SW_NAME, SW_SEQUENCE) values (@name, @seq)",
				"@name", dto.SW_NAME, "@seq", dto.SW_SEQUENCE);
		}

		public int UpdateSortWork(DTOWeb_TB_SORTWORK dto)
		{
			// Rewrites both name and sequence of the row whose SW_ID equals dto.SW_ID; an id that
			// matches no row changes nothing.
			return DBHelper.ExecuteNonQuery("update TB_SORTWORK set SW_NAME=@name, SW_SEQUENCE=@seq where SW_ID=@id",
				"@name", dto.SW_NAME, "@seq", dto.SW_SEQUENCE, "@id", dto.SW_ID);
		}

		public int UpdateSortWorkSequence(DTOWeb_TB_SORTWORK dto)
		{
			// Writes only SW_SEQUENCE, so dto.SW_NAME is not read here.
			return DBHelper.ExecuteNonQuery("update TB_SORTWORK set SW_SEQUENCE=@seq where SW_ID=@id",
				"@seq", dto.SW_SEQUENCE, "@id", dto.SW_ID);
		}

		public int DeleteSortWork(int swId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_SORTWORK where SW_ID=@id", "@id", swId);
		}

		public DataSet GetSortWorkBySW_ID(string swId)
		{
			return DBHelper.ExecuteDataSet("select SW_ID, SW_NAME, SW_SEQUENCE from TB_SORTWORK where SW_ID=@id", "@id", swId);
		}

		public DataSet GetAllSortDs()
		{
			// Same order as the paged query below: SW_SEQUENCE first, with SW_ID deciding between
			// equal sequences.
			return DBHelper.ExecuteDataSet("select SW_ID, SW_NAME, SW_SEQUENCE from TB_SORTWORK order by SW_SEQUENCE, SW_ID");
		}

		/// <summary>One page (pageNo from 1) of the sorts in list order.</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageNo)
		{
			// The offset is (pageNo - 1) * pageSize. For example, page 3 of size 10 skips 20 rows
			// and returns rows 21 to 30.
			return DBHelper.ExecuteDataSet("select SW_ID, SW_NAME, SW_SEQUENCE from TB_SORTWORK order by SW_SEQUENCE, SW_ID limit @offset, @size",
				"@offset", (pageNo - 1) * pageSize, "@size", pageSize);
		}
	}
}

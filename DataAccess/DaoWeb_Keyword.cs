// Data access of the information keyword list (TB_KEYWORD): add, edit, delete, list and search.
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DaoWeb_Keyword
	{
		/// <summary>
		/// Returns the affected-row count from ExecuteNonQuery, normally 1, not the new id;
		/// DBHelper.ExecuteInsert is the call that returns the auto-increment id.
		/// </summary>
		public int Insert(DTOWeb_KeyWord dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_KEYWORD (keyword) values (@keyword)", "@keyword", dto.Keyword);
		}

		public int Update(DTOWeb_KeyWord dto)
		{
			// Changes only the keyword text. A non-existent id matches no row, so the method
			// returns 0 without raising an error.
			return DBHelper.ExecuteNonQuery("update TB_KEYWORD set keyword=@keyword where id=@id", "@keyword", dto.Keyword, "@id", dto.Id);
		}

		public int Delete(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_KEYWORD where id=@id", "@id", id);
		}

		public DataSet Select(int id)
		{
			return DBHelper.ExecuteDataSet("select id, keyword from TB_KEYWORD where id=@id", "@id", id);
		}

		public DataSet SelectAll()
		{
			return DBHelper.ExecuteDataSet("select id, keyword from TB_KEYWORD order by id desc");
		}

		/// <summary>pageIndex counts from 1.</summary>
		public DataSet SelectAll(int pageSize, int pageIndex)
		{
			// The offset is (pageIndex - 1) * pageSize. For example, pageSize 20 and pageIndex 3
			// give offset 40, which is rows 41 to 60, highest id first.
			return DBHelper.ExecuteDataSet("select id, keyword from TB_KEYWORD order by id desc limit @offset, @size",
				"@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}

		public DataSet SelectByKey(string key)
		{
			// The key is wrapped in %, so it matches anywhere in the keyword. A null key becomes
			// "%%" in C#, so like the empty key it matches every non-null keyword.
			return DBHelper.ExecuteDataSet("select id, keyword from TB_KEYWORD where keyword like @key order by id desc",
				"@key", "%" + key + "%");
		}

		/// <summary>pageIndex counts from 1.</summary>
		public DataSet SelectByKey(string key, int pageSize, int pageIndex)
		{
			// Uses the same substring match as the unpaged SelectByKey and the same offset
			// arithmetic as the paged SelectAll, so both parameter sets are bound by name.
			return DBHelper.ExecuteDataSet("select id, keyword from TB_KEYWORD where keyword like @key order by id desc limit @offset, @size",
				"@key", "%" + key + "%", "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}
	}
}

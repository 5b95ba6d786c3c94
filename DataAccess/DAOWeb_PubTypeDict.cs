// Categories of mailboxes (table Web_PubTypeDict), a tree by upperId.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_PubTypeDict
	{
		/// <summary>Adds a category; returns the new id.</summary>
		public int Insert(DTOWeb_PubTypeDict dto)
		{
			return DBHelper.ExecuteInsert("insert into Web_PubTypeDict (name, code, upperId, sequence) values (@name, @code, @upper, @seq)",
				"@name", dto.Name, "@code", dto.Code, "@upper", dto.UpperId, "@seq", dto.Sequence);
		}

		/// <summary>Saves a category; returns the rows changed.</summary>
		public int Update(DTOWeb_PubTypeDict dto)
		{
			return DBHelper.ExecuteNonQuery("update Web_PubTypeDict set name = @name, code = @code, upperId = @upper, sequence = @seq where id = @id",
				"@name", dto.Name, "@code", dto.Code, "@upper", dto.UpperId, "@seq", dto.Sequence, "@id", dto.Id);
		}

		/// <summary>Deletes a category and its direct sub-categories.</summary>
		public int Delete(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_PubTypeDict where id = @id or upperId = @id", "@id", id);
		}

		public int UpdateSequence(int id, int sequence)
		{
			return DBHelper.ExecuteNonQuery("update Web_PubTypeDict set sequence = @seq where id = @id", "@seq", sequence, "@id", id);
		}

		/// <summary>One category (id, name, code, upperId, sequence).</summary>
		public DataSet Select(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_PubTypeDict where id = @id", "@id", id);
		}

		/// <summary>Every category (name, code ...), or only the leaf categories when leavesOnly is set.</summary>
		public DataSet Select(bool leavesOnly)
		{
			return DBHelper.ExecuteDataSet("select * from Web_PubTypeDict t" +
				(leavesOnly ? " where not exists (select 1 from Web_PubTypeDict c where c.upperId = t.id)" : "") + " order by t.sequence, t.id");
		}

		/// <summary>How many categories have this code.</summary>
		public int SelectByCode(string code)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from Web_PubTypeDict where code = @code", "@code", code));
		}

		/// <summary>The direct sub-categories of a category (0 for the top level).</summary>
		public DataSet SelectByParentId(int parentId)
		{
			return DBHelper.ExecuteDataSet("select * from Web_PubTypeDict where upperId = @id order by sequence, id", "@id", parentId);
		}

		/// <summary>Page pageIndex (from 1) of the direct sub-categories of a category.</summary>
		public DataSet SelectByParentId(int parentId, int pageSize, int pageIndex)
		{
			int count = 0;
			return DalPage.Query("select *", "from Web_PubTypeDict where upperId = @id", "order by sequence, id", new object[] { "@id", parentId }, pageSize, pageIndex, ref count);
		}
	}
}

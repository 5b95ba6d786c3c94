// Kinds of applicants (table TB_USERKIND), a tree by UK_UPPERID: under 'o1' the kinds of persons, under 'o2' the kinds of companies.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_USERKIND
	{
		/// <summary>The top-level kinds (UK_ID, UK_NAME).</summary>
		public DataSet GetUK_IDFromTB_USERKIND()
		{
			return DBHelper.ExecuteDataSet("select UK_ID, UK_NAME, UK_UPPERID from TB_USERKIND where UK_UPPERID = '0' order by UK_ID");
		}

		/// <summary>The kinds of persons (uk_id, uk_name).</summary>
		public DataSet GetTbfwPepoleFromTB_USERKIND()
		{
			return DBHelper.ExecuteDataSet("select UK_ID as uk_id, UK_NAME as uk_name from TB_USERKIND where UK_UPPERID = 'o1' order by UK_ID");
		}

		/// <summary>The kinds of companies (uk_id, uk_name).</summary>
		public DataSet GetTbfwCommanyFromTB_USERKIND()
		{
			return DBHelper.ExecuteDataSet("select UK_ID as uk_id, UK_NAME as uk_name from TB_USERKIND where UK_UPPERID = 'o2' order by UK_ID");
		}

		/// <summary>One kind with its parent (UK_UPPERID).</summary>
		public DataSet Getuk_upperidFromTB_USERKIND(string ukId)
		{
			return DBHelper.ExecuteDataSet("select UK_ID, UK_NAME, UK_UPPERID from TB_USERKIND where UK_ID = @id", "@id", ukId);
		}
	}
}

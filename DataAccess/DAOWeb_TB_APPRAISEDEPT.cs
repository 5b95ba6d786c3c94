// Departments the public appraises (table TB_APPRAISEDEPT): list (optionally one department, Dt_id), add, edit, order, delete.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_APPRAISEDEPT
	{
		private string _dtId = "";

		/// <summary>When set, SelectViewBySortID lists only this department.</summary>
		public string Dt_id
		{
			get { return _dtId; }
			set { _dtId = value; }
		}

		/// <summary>Page pageIndex (from 1) of the departments by sequence (ad_id, ad_name, ad_sequence), with the total count.</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, out int count)
		{
			DalWhere w = new DalWhere();
			if (_dtId != null && _dtId != "")
				w.Add("AD_ID = @id", "@id", Convert.ToInt32(_dtId));
			count = 0;
			return DalPage.Query("select AD_ID as ad_id, AD_NAME as ad_name, AD_SEQUENCE as ad_sequence", "from TB_APPRAISEDEPT" + w.Sql,
				"order by AD_SEQUENCE, AD_ID", w.Args(), pageSize, pageIndex, ref count);
		}

		public DTOWeb_TB_APPRAISEDEPT GetModel(int id)
		{
			DataTable dt = DBHelper.ExecuteDataTable("select AD_ID, AD_NAME, AD_SEQUENCE from TB_APPRAISEDEPT where AD_ID = @id", "@id", id);
			if (dt.Rows.Count == 0)
				return null;
			DTOWeb_TB_APPRAISEDEPT dto = new DTOWeb_TB_APPRAISEDEPT();
			dto.AD_ID = Convert.ToInt32(dt.Rows[0]["AD_ID"]);
			dto.AD_NAME = Convert.ToString(dt.Rows[0]["AD_NAME"]);
			dto.AD_SEQUENCE = Convert.ToInt32(dt.Rows[0]["AD_SEQUENCE"]);
			return dto;
		}

		/// <summary>Adds a department; returns 1 when added.</summary>
		public int Add(DTOWeb_TB_APPRAISEDEPT dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_APPRAISEDEPT (AD_NAME, AD_SEQUENCE) values (@name, @seq)", "@name", dto.AD_NAME, "@seq", dto.AD_SEQUENCE);
		}

		/// <summary>Saves a department; returns the rows matched (1).</summary>
		public int Update(DTOWeb_TB_APPRAISEDEPT dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_APPRAISEDEPT set AD_NAME = @name, AD_SEQUENCE = @seq where AD_ID = @id",
				"@name", dto.AD_NAME, "@seq", dto.AD_SEQUENCE, "@id", dto.AD_ID);
		}

		/// <summary>Sets a department's sequence.</summary>
		public int UpdateOrder(string id, string sequence)
		{
			return DBHelper.ExecuteNonQuery("update TB_APPRAISEDEPT set AD_SEQUENCE = @seq where AD_ID = @id", "@seq", Convert.ToInt32(sequence), "@id", Convert.ToInt32(id));
		}

		/// <summary>Deletes a department and its appraisals in one transaction; returns 1 when done.</summary>
		public int Delete(int id)
		{
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(DBHelper.Command("delete from TB_APPRAISE where AD_ID = @id", "@id", id));
			tran.AddCommand(DBHelper.Command("delete from TB_APPRAISEDEPT where AD_ID = @id", "@id", id));
			return tran.Execute() ? 1 : 0;
		}
	}
}

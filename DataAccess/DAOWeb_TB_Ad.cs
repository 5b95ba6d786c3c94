// Logos (table TB_Ad); each logo's picture is kept in Web_Pubattach under TABLENAME 'TB_Ad'.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_Ad
	{
		private const string Owner = "TB_Ad";

		/// <summary>Every logo in its order.</summary>
		public DataSet GetAll()
		{
			return DBHelper.ExecuteDataSet("select * from TB_Ad order by ad_Seq, ad_Id desc");
		}

		/// <summary>Page pageIndex (from 1) of the logos in their order, with the total count.</summary>
		public DataSet GetSubjectBySTID(int pageSize, int pageIndex, ref int count)
		{
			return DalPage.Query("select *", "from TB_Ad", "order by ad_Seq, ad_Id desc", new object[0], pageSize, pageIndex, ref count);
		}

		/// <summary>A logo (table 0) and its newest picture (table 1: pubattachID, FILENAME, CONTENTTYPE).</summary>
		public DataSet GetTB_AdById(int id)
		{
			DataSet ds = DBHelper.ExecuteDataSet("select * from TB_Ad where ad_Id = @id", "@id", id);
			DataTable pic = DBHelper.ExecuteDataTable("select pubattachID, FILENAME, CONTENTTYPE from Web_Pubattach where TABLENAME = @name and TABLEID = @id " +
				"order by pubattachID desc", "@name", Owner, "@id", id);
			DataTable t = pic.Copy();
			t.TableName = "Table1";
			ds.Tables.Add(t);
			return ds;
		}

		/// <summary>Adds a logo; returns the new ad_Id (its picture is then stored under that id).</summary>
		public int InsertTB_Ad(DTOWeb_Ad dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_Ad (ad_Name, ad_Path, ad_Seq, ad_Ispublic) values (@name, @path, @seq, @pub)",
				"@name", dto.Name, "@path", dto.Path, "@seq", dto.Seq, "@pub", dto.Ispublic);
		}

		/// <summary>
		/// Saves a logo; with changeImage the pictures stored for adId are removed (the caller stores the new one).
		/// Returns the rows changed.
		/// </summary>
		public int UpdateTB_Ad(DTOWeb_Ad dto, bool changeImage, string adId)
		{
			if (changeImage)
				DBHelper.ExecuteNonQuery("delete from Web_Pubattach where TABLENAME = @name and TABLEID = @id", "@name", Owner, "@id", Convert.ToInt32(adId));
			return DBHelper.ExecuteNonQuery("update TB_Ad set ad_Name = @name, ad_Path = @path, ad_Seq = @seq, ad_Ispublic = @pub where ad_Id = @id",
				"@name", dto.Name, "@path", dto.Path, "@seq", dto.Seq, "@pub", dto.Ispublic, "@id", dto.Id);
		}

		public int UpdateTB_AdSequence(DTOWeb_Ad dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_Ad set ad_Seq = @seq where ad_Id = @id", "@seq", dto.Seq, "@id", dto.Id);
		}

		/// <summary>Deletes a logo and its pictures; returns 1 when the logo was deleted.</summary>
		public int DeleteTB_Ad(string id)
		{
			int adId = Convert.ToInt32(id);
			DBHelper.ExecuteNonQuery("delete from Web_Pubattach where TABLENAME = @name and TABLEID = @id", "@name", Owner, "@id", adId);
			return DBHelper.ExecuteNonQuery("delete from TB_Ad where ad_Id = @id", "@id", adId);
		}
	}
}

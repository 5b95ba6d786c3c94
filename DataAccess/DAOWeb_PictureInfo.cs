// Front-page pictures (table TB_PictureInfo): add, save, order, delete, list.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_PictureInfo
	{
		private static object[] Args(DTOWeb_PictureInfo dto)
		{
			return new object[] { "@pic_id", dto.ID, "@pic_type", dto.Pic_type, "@pic_url", dto.Pic_url, "@pic_path", dto.Pic_path,
				"@createTime", DalPage.Date(dto.CreateTime) ?? DateTime.Now, "@modifyTime", DalPage.Date(dto.ModifyTime) ?? DateTime.Now,
				"@sequence", dto.Sequence, "@pic_ispublic", dto.Pic_ispublic };
		}

		/// <summary>One picture (pic_id, pic_type, pic_url, pic_path, createTime, modifyTime, sequence, pic_ispublic).</summary>
		public DataSet GetPicById(int id)
		{
			return DBHelper.ExecuteDataSet("select * from TB_PictureInfo where pic_id = @id", "@id", id);
		}

		/// <summary>Page pageIndex (from 1) of the pictures in their order, with the total count.</summary>
		public DataSet GetPicById(int pageSize, int pageIndex, ref int count)
		{
			return DalPage.Query("select *", "from TB_PictureInfo", "order by sequence, pic_id desc", new object[0], pageSize, pageIndex, ref count);
		}

		/// <summary>Adds a picture; returns the new pic_id.</summary>
		public int InsertPicInfo(DTOWeb_PictureInfo dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_PictureInfo (pic_type, pic_url, pic_path, createTime, modifyTime, sequence, pic_ispublic) " +
				"values (@pic_type, @pic_url, @pic_path, @createTime, @modifyTime, @sequence, @pic_ispublic)", Args(dto));
		}

		/// <summary>Saves a picture; returns the rows changed.</summary>
		public int UpdatePicInfo(DTOWeb_PictureInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_PictureInfo set pic_type = @pic_type, pic_url = @pic_url, pic_path = @pic_path, " +
				"createTime = @createTime, modifyTime = @modifyTime, sequence = @sequence, pic_ispublic = @pic_ispublic where pic_id = @pic_id", Args(dto));
		}

		public int UpdatePicInfoSequence(DTOWeb_PictureInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_PictureInfo set sequence = @sequence where pic_id = @id", "@sequence", dto.Sequence, "@id", dto.ID);
		}

		public int DeletePicInfoByID(string id)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_PictureInfo where pic_id = @id", "@id", Convert.ToInt32(id));
		}
	}
}

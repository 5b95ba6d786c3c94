// Links of gazette articles to their issue (table TB_INFOCONNECT).
using System;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_InfoConnect
	{
		/// <summary>Files an article under an issue; returns the new link id.</summary>
		public int Add(DTOWeb_TB_InfoConnect dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_INFOCONNECT (IN_ID, IC_ID) values (@IN_ID, @IC_ID)", "@IN_ID", dto.IN_ID, "@IC_ID", dto.IC_ID);
		}

		/// <summary>Moves an article to another issue; returns the rows changed.</summary>
		public int Update(DTOWeb_TB_InfoConnect dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_INFOCONNECT set IC_ID = @IC_ID where IN_ID = @IN_ID", "@IN_ID", dto.IN_ID, "@IC_ID", dto.IC_ID);
		}
	}
}

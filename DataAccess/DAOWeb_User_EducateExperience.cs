// Education lines of a résumé (table Web_User_EducateExperience).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_User_EducateExperience
	{
		/// <summary>
		/// Returns every column of the résumé's education rows in id order, or an empty set when it
		/// has none.
		/// </summary>
		public DataSet GetEducateExperienceByResumeID(int resumeId)
		{
			return DBHelper.ExecuteDataSet("select * from Web_User_EducateExperience where ResumeID = @id order by id", "@id", resumeId);
		}
	}
}

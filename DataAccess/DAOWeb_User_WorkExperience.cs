// Work history lines of a résumé (table Web_User_WorkExperience).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_User_WorkExperience
	{
		public DataSet GetWorkExperienceByResumeID(int resumeId)
		{
			return DBHelper.ExecuteDataSet("select * from Web_User_WorkExperience where ResumeID = @id order by id", "@id", resumeId);
		}
	}
}

// Member of the sign-on stand-in ImportUser: AddUserByParam with the registration time as text, as UserManager/AddUser.aspx.cs passes it.
using System;

namespace obdeza.cn.sh.xh.hd
{
	public partial class ImportUser
	{
		/// <summary>Adds a user whose registration time is given as text; returns its new GUID, or "-1".</summary>
		public string AddUserByParam(string uid, string password, string nickName, string email, string name, string tel, string zip, string mobile, string regTime)
		{
			DateTime time;
			if (!DateTime.TryParse(regTime, out time))
				time = DateTime.Now;
			return AddUserByParam(uid, password, nickName, email, name, tel, zip, mobile, time);
		}
	}
}

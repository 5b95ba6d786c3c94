/*
 * Holds a begin and end DateTime parsed from two strings by Convert.ToDateTime, which throws on
 * unparseable text.
 */
using System;

namespace WebUI.Common
{
	public class DateRange
	{
		private DateTime _BeginDate;
		private DateTime _EndDate;

		public DateRange(string str1,string str2)
		{
			_BeginDate=Convert.ToDateTime(str1);
            _EndDate=Convert.ToDateTime(str2);
		}

		public DateTime BeginDate
		{
			get{return _BeginDate;}
			set{_BeginDate=value;}
		}

		public DateTime EndDate
		{
			get{return _EndDate;}
			set{_EndDate=value;}
		}
	}
}

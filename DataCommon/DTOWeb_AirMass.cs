// One day's air quality report (table Web_AirMass): the columns as properties, all as the form's text.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_AirMass
	{
		public int AirMassID { get; set; }
		public string titleDate { get; set; }
		public string API_grain { get; set; }
		public string API_sulfurdioxide { get; set; }
		public string API_nitrogen { get; set; }
		public string grade_grain { get; set; }
		public string grade_sulfurdioxide { get; set; }
		public string grade_nitrogen { get; set; }
		public string assess { get; set; }
		public string infectant { get; set; }
		public string description { get; set; }
		public string selColor { get; set; }
		public string ryhlColor { get; set; }
		public string ryhdColor { get; set; }
	}
}

// Stand-in for the maker's date controls Beyondbit.CService.WebControls.TimeControl (DatePicker, DateTimePicker).
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Beyondbit.CService.WebControls.TimeControl
{
	/// <summary>A text box holding the date, with the browser's date chooser beside it filling the box.</summary>
	public class DatePicker : TextBox
	{
		protected override void Render(HtmlTextWriter writer)
		{
			base.Render(writer);
			if (!Enabled || ReadOnly) return;
			writer.Write("<input type=\"" + ChooserType + "\" tabindex=\"-1\" style=\"width:1px;height:1px;opacity:0;border:0;padding:0\" onchange=\"if(this.value)document.getElementById('"
				+ ClientID + "').value=this.value.replace('T',' ')\"><input type=\"button\" value=\"...\" title=\"选择\" onclick=\"var d=this.previousSibling;if(d.showPicker)d.showPicker();else d.focus();\">");
		}

		protected virtual string ChooserType
		{
			get { return "date"; }
		}
	}

	/// <summary>A date and time box; Value is the DateTime it holds.</summary>
	public class DateTimePicker : DatePicker
	{
		public DateTime Value
		{
			get { return DateTime.Parse(Text); }
			set { Text = value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
		}

		protected override string ChooserType
		{
			get { return "datetime-local"; }
		}
	}
}

// Fills drop-down lists from a data set and selects an item by its text or its value.
using System.Data;
using System.Web.UI.WebControls;

namespace Common
{
	public partial class BindDropDownList
	{
		public static void DataBindDropDownList(DropDownList ddl, DataSet ds, string textField, string valueField)
		{
			ddl.DataSource = ds;
			ddl.DataTextField = textField;
			ddl.DataValueField = valueField;
			ddl.DataBind();
		}

		/// <summary>Selects the item whose text is text; the selection stays as it was when none has it.</summary>
		public static void DataBindDropDownList(DropDownList ddl, string text)
		{
			ListItem item = ddl.Items.FindByText(text);
			if (item != null)
			{
				ddl.ClearSelection();
				item.Selected = true;
			}
		}

		/// <summary>Selects the item whose value is value; the selection stays as it was when none has it.</summary>
		public static void DataBindDropDownListValue(DropDownList ddl, string value)
		{
			ListItem item = ddl.Items.FindByValue(value);
			if (item != null)
			{
				ddl.ClearSelection();
				item.Selected = true;
			}
		}
	}
}

/*
 * Holds value and display text pairs for ComboBox binding: ConfigureComboBox binds a combo to the
 * ItemValue and DisplayText properties, and the static helpers find or select an item by its
 * value.
 */
using System.Windows.Forms;

namespace VelvoVex
{
	/// <summary>
	/// Summary description for RTComboBoxItem.
	/// </summary>
	public class RTComboBoxItem
	{
		public RTComboBoxItem()
		{
		}

		public RTComboBoxItem(string value, string display)
		{
			ItemValue = value;
			DisplayText = display;
		}

		public string ItemValue {get; private set;}
		public string DisplayText {get; private set;}

		public static void ConfigureComboBox(ComboBox comboBox)
		{
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.DisplayMember = "DisplayText";
			comboBox.ValueMember = "ItemValue";

			// add autocompletion
			comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
			comboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		}

		/// <summary>
		/// Returns the position of the first item whose value matches exactly, or -1.
		/// </summary>
		public static int GetItemIndex(RTComboBoxItem[] itemList, string itemValue)
		{
			int i = 0;
			foreach (RTComboBoxItem item in itemList)
			{
				if (item.ItemValue == itemValue)
				{
					return i;
				}
				i++;
			}
			return -1; // not found
		}

		/// <summary>
		/// Converts the value with ToString before matching, so 5 matches an item whose value is
		/// "5".
		/// </summary>
		public static void SetValue(ComboBox comboBox, object itemValue)
		{
			SetValue(comboBox, itemValue.ToString());
		}

		/// <summary>
		/// DataSource must be an RTComboBoxItem array; when no item matches, the current selection
		/// stays as it is.
		/// </summary>
		public static void SetValue(ComboBox comboBox, string itemValue)
		{
			RTComboBoxItem[] items = (RTComboBoxItem[])comboBox.DataSource;

			int i = 0;
			foreach (RTComboBoxItem item in items)
			{
				if (item.ItemValue == itemValue)
				{
					comboBox.SelectedIndex = i;
					return;
				}
				i++;
			}
		}
	}
}

/*
 * A modal picker that lists either elements or plain strings and reports the user's choice through
 * SelectedItem and DialogResult.
 */
using RevitUtils;
using System.Collections.Generic;
using System.Windows;

namespace MatchInstanceParameters
{
	/// <summary>
	/// Interaction logic for WindowSelectType.xaml
	/// </summary>
	public partial class WindowSelectType : Window
	{
		public WindowSelectType(List<Element> elementList)
		{
			InitializeComponent();
			this.itemsListBox.ItemsSource = elementList;
		}

		public WindowSelectType(List<string> valueList)
		{
			InitializeComponent();
			this.itemsListBox.ItemsSource = valueList;
		}

		/// <summary>
		/// Returns null when nothing is picked, otherwise the item as a string or an Element,
		/// matching the constructor that was used.
		/// </summary>
		public object SelectedItem
		{
			get
			{
				if (this.itemsListBox.SelectedItem != null)
				{
					if (this.itemsListBox.SelectedItem is string)
						return (string)this.itemsListBox.SelectedItem;
					else
						return (Element)this.itemsListBox.SelectedItem;
				}
				return null;
			}
		}

		private void btCancel_Click(object sender, RoutedEventArgs e)
		{
			// ShowDialog returns the DialogResult set here, and the caller reads it.
			this.DialogResult = false;
			this.Close();
		}

		/// <summary>
		/// Zero means the list given to the constructor was empty.
		/// </summary>
		public int ItemCount()
		{
			return this.itemsListBox.Items.Count;
		}

		private void btOK_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}
	}
}

using System;
using System.Text.RegularExpressions;

using System.Windows;
using System.Windows.Controls;

namespace TabsStudioSorter {
	public partial class EditRuleDialog : Window {
		private SortingRule rule;

		public EditRuleDialog(SortingRule rule_) {
			rule = rule_;

			InitializeComponent();
			textBoxName.Focus();

			// populate combobox with rule types and set current selection
			int index = 0;
			foreach (SortingRuleType type in Enum.GetValues(typeof(SortingRuleType))) {
				comboBox1.Items.Add(type.ToString());
				if (type == rule.type) {
					comboBox1.SelectedIndex = index;
				}
				index++;
			}

			textBoxName.Text = rule.name;
			textBoxMatch.Text = rule.match;
			checkBox1.IsChecked = rule.inverseOrder;
		}

		private void button1_Click(object sender, RoutedEventArgs e) {
			// test if match regex compiles
			try {
				// The pattern is built only to validate it. An invalid one throws, and the dialog
				// stays open with the rule unchanged.
				new Regex(textBoxMatch.Text);
			} catch (Exception ex) {
				MessageBox.Show(this, ex.Message, "Match regex error", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// update rule with new values
			rule.name = textBoxName.Text;
			rule.match = textBoxMatch.Text;
			rule.inverseOrder = checkBox1.IsChecked.Value;		// checkbox cant be 3-state, so value is either false or true
			rule.type = (SortingRuleType)Enum.Parse(typeof(SortingRuleType), (string)comboBox1.SelectedItem);

			DialogResult = true;
		}
	}
}

using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace TabsStudioSorter {
	class SortingRulesList : ListView {
		GridView gridView;						// ListView.View, when displaying items in columns

		public SortingRulesList() {
			// initialize GridView to have column headers for ListView
			gridView = new GridView();
			// The binding paths resolve against the ListItem objects added in UpdateRules.
			AddColumn(gridView.Columns, "Rule name", "Name");
			AddColumn(gridView.Columns, "Rule type", "Type");
			AddColumn(gridView.Columns, "Match regex", "Match");
			AddColumn(gridView.Columns, "Inverse order", "Order");

			// don't allow for multiselect - its not supported for sorting and would be difficult to implement
			this.SelectionMode = SelectionMode.Single;
			View = gridView;
		}

		/// <summary>
		/// The items are rebuilt in list order, so each row index equals its rule's index in
		/// OptionsDialog.
		/// </summary>
		public void UpdateRules(List<SortingRule> rules) {
			this.Items.Clear();
			foreach (SortingRule rule in rules) {
				this.Items.Add(new ListItem(rule));
			}
		}

		private void AddColumn(GridViewColumnCollection columns, string name, string bindingName) {
			GridViewColumn column = new GridViewColumn();
			column.Header = name;
			column.DisplayMemberBinding = new Binding(bindingName);
			columns.Add(column);
		}
	}
}

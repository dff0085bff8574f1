/*
 * Edits a private copy of the rule list: each rule is cloned at construction, and adding, editing,
 * cloning, deleting and drag-reordering change only that copy, with the list view rebuilt after
 * each change. Only the OK handler hands the copy to options.rules, so closing the dialog any
 * other way leaves the options untouched. Edit, clone and delete read the selected row index, so
 * their buttons stay enabled only while a row is selected.
 */
using System.Collections.Generic;
using System.Windows;

namespace TabsStudioSorter {
	public partial class OptionsDialog : Window {
		private Options options;
		private List<SortingRule> rules;
		private ListViewDragManager dragManager;

		public OptionsDialog(Options options_) {
			// copy options
			options = options_;
			rules = new List<SortingRule>();
			foreach (SortingRule rule in options.rules) {
				this.rules.Add(rule.Clone());
			}

			InitializeComponent();

			UpdateRules();
			rulesList.SelectionChanged += OnSelectionChanged;
			UpdateRuleButtonsStatus();

			// drag & drop
			dragManager = new ListViewDragManager(rulesList);
			dragManager.OnDragDrop += OnDragDrop;
		}

		/// <summary>
		/// Example: with rules A, B, C, dragging row 0 onto row 2 removes A to give B, C, then
		/// inserts it at 2 to give B, C, A.
		/// </summary>
		private void OnDragDrop(int sourceIndex, int targetIndex) {
			SortingRule rule = rules[sourceIndex];
			rules.RemoveAt(sourceIndex);
			rules.Insert(targetIndex, rule);
			UpdateRules();
		}

		private void OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
			UpdateRuleButtonsStatus();
		}

		private void UpdateRuleButtonsStatus() {
			int index = rulesList.SelectedIndex;
			if (index < 0) {
				buttonEdit.IsEnabled = false;
				buttonClone.IsEnabled = false;
				buttonDelete.IsEnabled = false;
			} else {
				buttonEdit.IsEnabled = true;
				buttonClone.IsEnabled = true;
				buttonDelete.IsEnabled = true;
			}
		}

		private void button1_Click(object sender, RoutedEventArgs e) {
			// The edited copy replaces the caller's list here.
			options.rules = rules;

			DialogResult = true;
		}

		private void buttonAdd_Click(object sender, RoutedEventArgs e) {
			// create default rule
			SortingRule newRule = new SortingRule("", SortingRuleType.TabName, @"(?<M>^.*$)", false);

			// The editor writes into newRule directly, so a cancelled edit simply drops the
			// unadded rule.
			EditRuleDialog dlg = new EditRuleDialog(newRule) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
			if (dlg.ShowDialog() == true) {
				rules.Add(newRule);
				UpdateRules();
			}
		}

		private void buttonEdit_Click(object sender, RoutedEventArgs e) {
			// The rule in the copy is changed in place, so only a redraw is needed.
			EditRuleDialog dlg = new EditRuleDialog(rules[rulesList.SelectedIndex]) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
			if (dlg.ShowDialog() == true) {
				UpdateRules();
			}
		}

		private void buttonClone_Click(object sender, RoutedEventArgs e) {
			SortingRule rule = rules[rulesList.SelectedIndex].Clone();
			rule.name = "Clone of " + rule.name;
			rules.Add(rule);
			UpdateRules();
		}

		private void buttonDelete_Click(object sender, RoutedEventArgs e) {
			rules.RemoveAt(rulesList.SelectedIndex);
			UpdateRules();
		}

		private void UpdateRules() {
			rulesList.UpdateRules(rules);
		}
	}
}

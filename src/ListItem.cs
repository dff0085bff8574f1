namespace TabsStudioSorter {
	// one row of SortingRulesList, read by its column bindings
	class ListItem {
		private SortingRule rule;

		public ListItem(SortingRule rule_) {
			rule = rule_;
		}

		public string Name { get { return rule.name; } }
		public SortingRuleType Type { get { return rule.type; } }
		public string Match { get { return rule.match; } }
		public bool Order { get { return rule.inverseOrder; } }
	}
}

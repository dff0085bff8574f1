namespace TabsStudioSorter {
	public class SortingRule {
		public string name;
		public SortingRuleType type;
		public string match;
		public bool inverseOrder;

		public SortingRule(string name_, SortingRuleType type_, string match_, bool inverseOrder_) {
			name = name_;
			type = type_;
			match = match_;
			inverseOrder = inverseOrder_;
		}

		// all fields are values or immutable strings, so the copy shares nothing that can change
		public SortingRule Clone() {
			return new SortingRule(name, type, match, inverseOrder);
		}
	}
}

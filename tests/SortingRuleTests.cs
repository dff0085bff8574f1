/*
 * Checks that changing every field of a cloned SortingRule leaves all four fields of the original
 * unchanged.
 */
using Xunit;

namespace TabsStudioSorter {
	public class SortingRuleTests {
		// OptionsDialog edits clones, so Cancel leaves options.rules as they were
		[Fact]
		public void ChangingCloneLeavesRule() {
			SortingRule rule = new SortingRule("a", SortingRuleType.Project, "(?<M>x)", false);
			SortingRule clone = rule.Clone();
			// Each field gets a new value, so any sharing with the original fails an assert below.
			clone.name = "b";
			clone.type = SortingRuleType.Path;
			clone.match = "y";
			clone.inverseOrder = true;

			Assert.Equal("a", rule.name);
			Assert.Equal(SortingRuleType.Project, rule.type);
			Assert.Equal("(?<M>x)", rule.match);
			Assert.False(rule.inverseOrder);
		}
	}
}

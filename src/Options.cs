/*
 * Holds the sorting rules list that Sorter hands to OptionsDialog.
 */
using System.Collections.Generic;

namespace TabsStudioSorter {
	public class Options {
		public List<SortingRule> rules = new List<SortingRule>();
	}
}

/*
 * Pulls the value a sorting rule's regular expression captures in its named group M out of a
 * string, and reads tab names either from the label nested in a WPF tab header or from a tab's
 * title manager.
 */
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace TabsStudioSorter
{
	class RuleMatch
	{
		public static string ExtractM(string input, SortingRule rule)
		{
			if (input == null || rule.match == null || rule.match.Length == 0)
			{
				return null;
			}

			var r = new Regex(rule.match);
			// Returns null when the pattern does not match or has no M group; for the pattern
			// (?<M>\w+)$ on "a.cs" the result is "cs".
			var g = r.Match(input).Groups["M"];
			if (!g.Success)
			{
				return null;
			}
			return g.Value;
		}

		public static string GetTabNameForSorting(TabItem tabItem, bool withPath)
		{
			var tabName = GetTabName(tabItem);
			if (withPath)
			{
				return tabName;
			}

			var slash = tabName.LastIndexOf('/');
			if (slash < 0)
			{
				return tabName;
			}

			return tabName.Substring(slash + 1);
		}

		public static string GetTabNameUntransformed(TabsStudioExt.Tab tab)
		{
			if (tab.TitleManager.UntransformedSplitTitle != null
			    && tab.TitleManager.UntransformedSplitTitle.Length > 0)
			{
				return tab.TitleManager.UntransformedSplitTitle;
			}
			else
			{
				return tab.TitleManager.UntransformedTitle;
			}
		}

		static string GetTabName(TabItem tabItem)
		{
			var header = tabItem.Header as DockPanel;
			var headerStackPanel = header.Children[0] as StackPanel;
			var label = headerStackPanel.Children[0] as Label;
			return label.Content as string;
		}
	}
}

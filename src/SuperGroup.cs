/*
 * Marks runs of adjacent tabs in a panel that a super-group sorting rule maps to the same value,
 * by attaching a group name and first/last flags through SuperGroupProperties. UpdateProperties
 * clears earlier marks and reapplies every super-group rule in order, so a tab matched by several
 * rules keeps the last rule's name. Match turns each rule type into a comparable value from the
 * FixedTabInfo map, the marker or the tab name, and UpdateDeletedProperties moves the first or
 * last flag to a neighbour when a bordering tab goes away.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TabsStudioExt;
using TabsStudioExt.Util;

namespace TabsStudioSorter
{
	class SuperGroup
	{
		/// <summary>
		/// The prefix lets UpdateProperties clear only the names this class set.
		/// </summary>
		private readonly string superGroupName = "[Sorter]";
		private Options options;
		private PriorityGroup priorityGroup;
		private Marker marker;
		private IsPreviewTabProperty isPreviewTabProperty;
		private Dictionary<TabItem, FixedTabInfo> fixedInfo;
		private SuperGroupProperties superGroupProperties;

		public SuperGroup(Options options, PriorityGroup priorityGroup, Marker marker,
			IsPreviewTabProperty isPreviewTabProperty, Dictionary<TabItem, FixedTabInfo> fixedInfo)
		{
			this.options = options;
			this.priorityGroup = priorityGroup;
			this.marker = marker;
			this.isPreviewTabProperty = isPreviewTabProperty;
			this.fixedInfo = fixedInfo;
			this.superGroupProperties = new SuperGroupProperties();
		}

		public void UpdateProperties(Panel panel)
		{
			foreach (TabItem tab in panel.Children)
			{
				var groupName = superGroupProperties.GetName(tab);
				if (groupName != null && groupName.StartsWith(superGroupName))
				{
					superGroupProperties.SetName(tab, null);
					superGroupProperties.SetFirstTab(tab, false);
					superGroupProperties.SetLastTab(tab, false);
				}
			}

			foreach (var rule in options.rules)
			{
				if (!rule.superGroup)
				{
					continue;
				}

				CreateProperties(panel, rule);
			}
		}

		public void UpdateDeletedProperties(TabItem deletedTabItem, Panel panel)
		{
			if (superGroupProperties.IsFirstTab(deletedTabItem))
			{
				// IndexOf needs the deleted tab still in panel.Children; the tab after it takes
				// over the first flag only if it carries the same group name.
				int i = panel.Children.IndexOf(deletedTabItem) + 1;
				if (i < panel.Children.Count)
				{
					var nextTab = TabItemChild(panel, i);
					if (SameGroup(deletedTabItem, nextTab))
					{
						superGroupProperties.SetFirstTab(nextTab, true);
					}
				}
			}

			if (superGroupProperties.IsLastTab(deletedTabItem))
			{
				int i = panel.Children.IndexOf(deletedTabItem) - 1;
				if (i >= 0)
				{
					var previousTab = TabItemChild(panel, i);
					if (SameGroup(deletedTabItem, previousTab))
					{
						superGroupProperties.SetLastTab(previousTab, true);
					}
				}
			}
		}

		private bool SameGroup(TabItem lhs, TabItem rhs)
		{
			return superGroupProperties.GetName(lhs) == superGroupProperties.GetName(rhs);
		}

		void CreateProperties(Panel panel, SortingRule rule)
		{
			for (var i = 0; i < panel.Children.Count; i++)
			{
				var tab = TabItemChild(panel, i);

				if (isPreviewTabProperty.IsPreviewTab(tab) || priorityGroup.IsPriorityTab(tab))
				{
					continue;
				}

				if (Match(tab, rule) == null)
				{
					continue;
				}

				superGroupProperties.SetName(tab, SuperGroupRuleName(rule));

				// Example with an Extension rule capturing the extension and tabs a.cs, b.cs, c.h:
				// a.cs is first but not last, b.cs is last, and c.h is both, since each boundary
				// falls where the captured value changes, at a panel end or after a priority tab.
				superGroupProperties.SetFirstTab(tab,
					i == 0
					|| priorityGroup.IsPriorityTab(TabItemChild(panel, i - 1))
					|| !SameMatch(tab, TabItemChild(panel, i - 1), rule));
				superGroupProperties.SetLastTab(tab,
					i == panel.Children.Count - 1
					|| !SameMatch(tab, TabItemChild(panel, i + 1), rule));
			}
		}

		object Match(TabItem tab, SortingRule rule)
		{
			if (!fixedInfo.ContainsKey(tab))
			{
				return null;
			}
			var fixedTab = fixedInfo[tab];

			switch (rule.type)
			{
				case SortingRuleType.MarkerHighlightIndex:
					uint index = marker.TabHighlightIndex(tab);
					// Index 0 means no highlight, so such tabs stay out of the group; IsDocument
					// below never returns null, so it groups any tab found in fixedInfo by true or
					// false.
					if (index == 0)
					{
						return null;
					}
					return index;

				case SortingRuleType.Project:
					return RuleMatch.ExtractM(fixedTab.project, rule);

				case SortingRuleType.Extension:
					return RuleMatch.ExtractM(fixedTab.extension, rule);

				case SortingRuleType.TabName:
					return RuleMatch.ExtractM(RuleMatch.GetTabNameForSorting(tab, false), rule);

				case SortingRuleType.TabNameWithPath:
					return RuleMatch.ExtractM(RuleMatch.GetTabNameForSorting(tab, true), rule);

				case SortingRuleType.TabNameUntransformed:
					return RuleMatch.ExtractM(fixedTab.untransformedName, rule);

				case SortingRuleType.IsDocument:
					return fixedTab.isDocument;

				case SortingRuleType.Path:
					return RuleMatch.ExtractM(fixedTab.paths, rule);

				default:
					return null;
			}
		}

		bool SameMatch(TabItem tab, TabItem otherTab, SortingRule rule)
		{
			var lhs = Match(tab, rule);
			var rhs = Match(otherTab, rule);

			if (lhs is string && rhs is string)
			{
				// Captured strings compare ignoring case, so CS and cs share a group; boxed uint
				// and bool values compare by value.
				return string.Compare(lhs as string, rhs as string, true) == 0;
			}

			return lhs.Equals(rhs);
		}

		string SuperGroupRuleName(SortingRule rule)
		{
			return superGroupName + " " + rule.name;
		}

		TabItem TabItemChild(Panel panel, int i)
		{
			return (TabItem)panel.Children[i];
		}
	}
}

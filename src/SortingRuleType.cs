/*
 * Lists sorting rule kinds, offered by name in the rule editor.
 */
using System.Windows;


using EnvDTE;
using EnvDTE80;

namespace TabsStudioSorter {
	public enum SortingRuleType {
		TabName,
		TabNameWithPath,
		Project,
		Extension,
		Path,
		IsDocument,
		MarkerHighlightIndex
	};
}

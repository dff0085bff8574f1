using System;

namespace TabsStudioSorter {
	// stands in for the tab host that loads the add-in
	class Host {
		[STAThread]
		static void Main() {
			new Sorter().ShowOptions();
		}
	}
}

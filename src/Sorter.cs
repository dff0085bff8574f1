namespace TabsStudioSorter {
	// the add-in's start: the tab host creates one Sorter
	public class Sorter {
		private Options options = new Options();

		public void ShowOptions() {
			// OptionsDialog hands its rules to options only on OK
			new OptionsDialog(options).ShowDialog();
		}
	}
}

namespace TabsStudioSorter {
	/// <summary>
	/// sourceIndex is the original row. The handler inserts at targetIndex after removing the
	/// source.
	/// </summary>
	public delegate void DragDropHandler(int sourceIndex, int targetIndex);	// called for drag & drop
}

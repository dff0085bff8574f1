using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TabsStudioSorter {
	/// <summary>
	/// sourceIndex is the original row. The handler inserts at targetIndex after removing the
	/// source.
	/// </summary>
	public delegate void DragDropHandler(int sourceIndex, int targetIndex);	// called for drag & drop

	class ListViewDragManager {
		public event DragDropHandler OnDragDrop;

		private ListView listView;
		private Point startPoint;
		private int pressedIndex = -1;			// row under the last left press, -1 if none
		private int draggedIndex = -1;			// row being dragged, -1 outside DoDragDrop

		public ListViewDragManager(ListView listView_) {
			listView = listView_;
			listView.AllowDrop = true;
			// preview events leave the list's own click selection as it was
			listView.PreviewMouseLeftButtonDown += OnMouseDown;
			listView.PreviewMouseLeftButtonUp += delegate { pressedIndex = -1; };
			listView.PreviewMouseMove += OnMouseMove;
			listView.Drop += OnDrop;
		}

		private void OnMouseDown(object sender, MouseButtonEventArgs e) {
			startPoint = e.GetPosition(listView);
			pressedIndex = RowIndex(e.OriginalSource);
		}

		private void OnMouseMove(object sender, MouseEventArgs e) {
			if (pressedIndex < 0 || e.LeftButton != MouseButtonState.Pressed) {
				return;
			}
			Vector moved = e.GetPosition(listView) - startPoint;
			if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
				&& Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance) {
				return;
			}

			// DoDragDrop returns only when the drop or cancel is done
			draggedIndex = pressedIndex;
			pressedIndex = -1;
			DragDrop.DoDragDrop(listView, draggedIndex, DragDropEffects.Move);
			draggedIndex = -1;
		}

		private void OnDrop(object sender, DragEventArgs e) {
			int targetIndex = RowIndex(e.OriginalSource);
			if (draggedIndex < 0 || targetIndex < 0 || targetIndex == draggedIndex) {
				return;
			}
			if (OnDragDrop != null) {
				OnDragDrop(draggedIndex, targetIndex);
			}
		}

		// index of the row that holds the element, -1 when it is in no row
		private int RowIndex(object element) {
			DependencyObject row = listView.ContainerFromElement(element as DependencyObject);
			if (row == null) {
				return -1;
			}
			return listView.ItemContainerGenerator.IndexFromContainer(row);
		}
	}
}

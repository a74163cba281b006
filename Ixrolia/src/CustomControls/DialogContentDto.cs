/*
 * Carries the data for a selection dialog: the items with item, selected-item and header
 * templates, the current selection, a display path and title, callbacks for selection change and
 * close, and a flag to close a previous popup.
 */
using System;
using System.Collections;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class DialogContentDto
    {
        public IEnumerable Items { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        public DataTemplate SelectedItemTemplate { get; set; }

        public DataTemplate HeaderTemplate { get; set; }

        public object SelectedItem { get; set; }

        public string DisplayBindingPath { get; set; }

        public string DialogTitle { get; set; }

        public Action<object> OnSelectedChanged { get; set; }

        public Action OnDialogClosed { get; set; } = null;

        public bool ShouldClosePreviousPopup { get; set; }
    }
}

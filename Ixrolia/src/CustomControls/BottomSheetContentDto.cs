/*
 * Carries a bottom sheet's view, a callback run on close, and a full-height flag.
 */
using System;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class BottomSheetContentDto
    {
        public View Content { get; set; }

        public Action OnClosed { get; set; }

        public bool IsFullPage { get; set; }
    }
}

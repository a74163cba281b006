using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// What a page's popup shows (its template) and how it behaves.
    /// </summary>
    public class PopupInnerContentDto
    {
        public DataTemplate ItemTemplate { get; set; }
        public bool CloseWhenBackgroundClick { get; set; } = true;
        public bool InnerIsClippedToBounds { get; set; }
        public Color RoundedLayoutBackgroundColor { get; set; } = Color.White;
        public bool ShouldClosePreviousPopup { get; set; } = true;
        public bool IsAppearOnTop { get; set; }
    }
}

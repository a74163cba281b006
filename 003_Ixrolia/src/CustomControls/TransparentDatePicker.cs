using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Clear background date picker; the platform renderer draws it without its own frame.
    /// </summary>
    public class TransparentDatePicker : DatePicker
    {
    }
}

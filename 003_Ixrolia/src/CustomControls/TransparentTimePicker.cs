using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Clear background time picker; the platform renderer draws it without its own frame.
    /// </summary>
    public class TransparentTimePicker : TimePicker
    {
    }
}

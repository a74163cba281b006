/*
 * A TabbedPage subclass that adds no behavior of its own.
 */
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class CustomTabbedPage : TabbedPage 
    {
        public CustomTabbedPage()
        {
        }
    }
}

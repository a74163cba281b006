/*
 * Declares a Label subclass whose empty constructor adds no behavior.
 */
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class HtmlLabel : Label
    {
        public HtmlLabel()
        {
        }
    }
}

/*
 * Defines an enum with two values, Left and Right, naming an icon's position.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Ixrolia.CustomControls
{
    public enum IconPositionEnum
    {
        Left,
        Right
    }
}

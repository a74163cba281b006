/*
 * Reads the RegularFont and MediumFont entries from the current application's resources once, as
 * strings, on first use of the type.
 */
using Xamarin.Forms;

namespace Ixrolia
{
    public struct IxroliaFonts
    {
        public static readonly string RegularFont = Application.Current.Resources[nameof(RegularFont)].ToString();
        public static readonly string MediumFont = Application.Current.Resources[nameof(MediumFont)].ToString();
    }
}

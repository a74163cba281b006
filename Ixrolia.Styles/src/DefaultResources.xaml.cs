/*
 * Supplies a resource dictionary whose entries come from compiled XAML markup loaded at
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultResources : ResourceDictionary
    {
        public DefaultResources()
        {
            // Must run first, or the dictionary stays without its XAML entries.
            InitializeComponent();
        }

        public static class Main
        {
            public static void Init() { }
        }
    }
}

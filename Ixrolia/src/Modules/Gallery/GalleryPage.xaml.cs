/*
 * Compiled-XAML page whose view model is created first, receiving the page's id string, before the
 * XAML controls load.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Autofac;
using Ixrolia.Core.View;

namespace Ixrolia.Modules.Gallery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GalleryPage : BaseViewPage
    {
        public GalleryPage(string id)
        {
            // Autofac's TypedParameter supplies id to whichever view model constructor parameter
            // has type string.
            this.InitViewModel<GalleryPageViewModel>(
                new TypedParameter(typeof(string), id));
            InitializeComponent();
        }
    }
}

using Autofac;

using Ixrolia.Core.View;

using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Ad {
    /// <summary>
    /// Page that displays the ad info and allows the user to edit it if they are the owner of it.
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Compile)]
    [XamlFilePath ("Modules/Ad/AdCreatePage.xaml")]
    public partial class AdCreatePage : BaseViewPage {
        /// <summary>
        /// Constructor that must be used when the ad ID is unknown. Used when user wants to create an ad.
        /// </summary>
        public AdCreatePage() {
            // The view model is created before InitializeComponent so that XAML bindings find
            // their context when the layout loads.
            InitViewModel<AdCreatePageViewModel> ();
            InitializeComponent();
        }

        /// <summary>
        /// Constructor that must be used when the ad ID is known.
        /// </summary>
        /// <param name="id">Ad ID.</param>
        public AdCreatePage(string id) {
            // The TypedParameter matches the constructor parameter of type string, so the ID
            // reaches the view model; it is resolved by type, not by name.
            InitViewModel<AdCreatePageViewModel> (new TypedParameter (typeof (string), id));
            InitializeComponent();
        }
    }
}

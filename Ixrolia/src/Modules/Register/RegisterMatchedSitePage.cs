/*
 * While active, the page copies the view model's logo, site name and profile name into its image
 * and two labels.
 */
using ImageReader.Services;
using Ixrolia.Controls;
using Ixrolia.Core.View;
using Ixrolia.Entities;
using Ixrolia.Enums;
using Ixrolia.Helper;
using Ixrolia.Utility;
using ReactiveUI;
using System.Reactive.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSitePage : BaseViewPage
    {

        public RegisterMatchedSitePage()
        {

      // Each binding is disposed when the page deactivates, and the block runs again on the next
      // activation.
      this.WhenActivated(disposables =>
      {
        this.WhenAnyValue(x => x.ViewModel.Logo)
          .BindTo(this, x => x.ImgSite.Source)
          .DisposeWith(disposables);

        this.WhenAnyValue(x => x.ViewModel.SiteName)
                 .BindTo(this, x => x.SiteName.Text)
                 .DisposeWith(disposables);

        this.WhenAnyValue(x => x.ViewModel.ProfileName)
                 .BindTo(this, x => x.ProfileName.Text)
                 .DisposeWith(disposables);

      });
      // The activation block runs after construction, so this call has already created the named
      // controls it binds.
      InitializeComponent();
        }
    }
}

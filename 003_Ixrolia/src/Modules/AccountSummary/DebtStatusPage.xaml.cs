using Ixrolia.Behaviors;
using Ixrolia.Controls;
using Ixrolia.Core.View;
using Ixrolia.DataProviders;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Modules.ClassBase.Models;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class DebtStatusPage : BaseViewPage, ITabbedPageContent
  {
    public DebtStatusPage()
    {
      HasNavigationBarShadow = false;

      Title = AppResources.Finance;
      IconImageSource = "hesabim.png";
      // InitializeComponent is not called here, so the page stays empty until Init builds the view
      // model and layout when the tab first opens.
      this.Behaviors.Add(new LazyContentPageBehavior());
    }

    public void Init()
    {
      InitViewModel<DebtStatusPageViewModel>();
      InitializeComponent();
    }
  }
}

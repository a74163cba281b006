/*
 * Builds the debt detail page by loading its compiled XAML, then binding it to a new debt
 * categories view model created from the same container service the base page receives.
 */
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;
using Ixrolia.Core.ViewModel;
using Xamarin.Essentials;
using Ixrolia.Helpers;
using Xamarin.Forms;
using Ixrolia.Interfaces;
using Ixrolia.Models;
using Ixrolia.Classes;
using Ixrolia.Modules.AccountSummary.Models;
using MvvmHelpers;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebtDetailPage : BaseViewPage, ITabbedPageContent
    {
        public DebtDetailPage(IContainerService containerService) : base(containerService)
        {
            InitializeComponent();

            ViewModel = new DebtCategoriesViewModel(containerService);
            // Bindings resolve against the same instance stored in ViewModel, so both refer to one
            // object.
            BindingContext = ViewModel;
        }
    }
}

/*
 * Code-behind for a page shown inside a tabbed container: it loads its compiled XAML, binds its
 * own view model and reports a fixed tab title through ITabbedPageContent.
 */
using Ixrolia.Core.View;
using Ixrolia.Interfaces;
using Ixrolia.Modules.AccountSummary.Viewmodels;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Ixrolia.Services;
using Ixrolia.Modules.AccountSummary.Models;
using ScrollStateChangedEventArgs = Syncfusion.ListView.XForms.ScrollStateChangedEventArgs;
using Ixrolia.Modules.AccountSummary.Views;
using Xamarin.Forms;
using Ixrolia.Modules.AccountSummary.Models.Dto;
using Ixrolia.Modules.Customers.Models.Dto;
using Newtonsoft.Json;
using Ixrolia.Services.Object;
using JsonSerializer = System.Text.Json.JsonSerializer;
namespace Ixrolia.Modules.AccountSummary
{
    /// <summary>
    /// DebtDetailPage
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebtDetailPage : BaseViewPage, ITabbedPageContent
    {
        public DebtDetailPage()
        {
            InitializeComponent();
            // Each page instance creates its own view model, so two instances never share binding
            // state.
            this.BindingContext = new DebtDetailPageViewModel();
        }

        public string TabTitle {
            // Getter-only property that returns the same literal on every read.
            get => "Change me";

        }
    }
}

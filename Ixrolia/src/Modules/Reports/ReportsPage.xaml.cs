/*
 * Reports page whose constructor sets up ReportsViewModel through the base page, then loads its
 * compiled XAML.
 */
namespace Ixrolia.Modules.Reports
{
    using CustomControls;
    using Globalization;
    using Ixrolia.Core.View;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReportsPage : BaseViewPage
    {
        public ReportsPage()
        {
            // Called ahead of InitializeComponent, so view model setup comes before the controls
            // are built.
            this.InitViewModel<ReportsViewModel>();
            InitializeComponent();
        }
    }
}

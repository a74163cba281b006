/*
 * Special-offers tab page whose constructor only sets its title and attaches a
 * LazyContentPageBehavior, leaving view model and XAML setup to Init.
 */
using Autofac;
using FFImageLoading.Transformations;
using Ixrolia.Behaviors;
using Ixrolia.Core.View;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Styles;
using PanCardView.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SpecialOffers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpecialOffersPage : BaseViewPage, ITabbedPageContent
    {
        /// <summary>
        /// A tab's page: it starts (Init) the first time its tab is opened.
        /// </summary>
        public SpecialOffersPage()
        {
            Title = AppResources.SpecialForYou;
            Behaviors.Add(new LazyContentPageBehavior());
        }

        public void Init()
        {
            InitViewModel<SpecialOffersPageViewModel>();
            // The XAML is loaded here, after the view model is set up, and not in the constructor,
            // so the page holds no controls until Init runs.
            InitializeComponent();
        }
    }
}

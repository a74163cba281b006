/*
 * Shows the auto-payment verification page for one card, resolving its view model with the card
 * GUID before loading the XAML, and resets the view model's counter to zero whenever the page
 * disappears.
 */
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Payment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoPaymentVerificationPage : BaseViewPage
    {
        public AutoPaymentVerificationPage(string cardGuid)
        {
            // Autofac's TypedParameter hands cardGuid to the view model constructor's string
            // parameter.
            InitViewModel<AutoPaymentVerificationViewModel>(new TypedParameter(typeof(string), cardGuid));
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The pattern check skips the reset when the binding context is missing or of another
            // type.
            if (BindingContext is AutoPaymentVerificationViewModel vm)
            {
                vm.CounterDuration = TimeSpan.FromSeconds(0);
            }
        }
    }
}

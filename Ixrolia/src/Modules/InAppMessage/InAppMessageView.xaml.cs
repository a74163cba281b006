/*
 * Shows an in-app message as a rounded panel, with its bindings backed by a view model built from
 * the container around the given message.
 */
using Autofac;
using FFImageLoading.Forms;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.IOC;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.InAppMessage
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class InAppMessageView : RoundedStackLayout
    {
        public InAppMessageView (InAppMessageDto inAppMessage)
        {
            // The typed parameter hands the message to the view model's constructor; the context
            // is set before InitializeComponent so the XAML elements inherit it.
            BindingContext = AppContainer.Instance.Resolve<InAppMessagePageViewModel>(new TypedParameter(typeof(InAppMessageDto), inAppMessage));
            InitializeComponent ();
        }
    }
}

/*
 * Builds the debt view for DebtStatusPage as one vertical stack: a balance header, a
 * pull-to-refresh apartments list, an add-card section and a row of command buttons. Every binding
 * names its source property only as a string, so values come from whatever BindingContext the
 * returned view receives. Two flags drive what shows: IsHirer gates the balance header and command
 * row, and AddCardAvailability gates the add-card section.
 */
using Ixrolia.Core.View;
using Ixrolia.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebtStatusPage : BaseViewPage, ITabbedPageContent
    {
        View CreateDebtLayout()
        {
            #region Apartments
            // Pulling the list runs RefreshCommand, and the refresh indicator follows IsRefresh.
            var apartmentsList = new ListView { IsPullToRefreshEnabled = true };
            apartmentsList.SetBinding(ListView.RefreshCommandProperty, nameof(DebtListViewModel.RefreshCommand));
            apartmentsList.SetBinding(ListView.IsRefreshingProperty, nameof(DebtListViewModel.IsRefresh));
            apartmentsList.SetBinding(ListView.ItemsSourceProperty, nameof(DebtListViewModel.Apartments));
            #endregion

            #region Balance
            var balanceHeader = new StackLayout();
            // Hiding this container also hides balanceLabel, which has no visibility binding of
            // its own.
            balanceHeader.SetBinding(VisualElement.IsVisibleProperty, nameof(DebtListViewModel.IsHirer));

            var balanceTitle = new Label();
            balanceTitle.SetBinding(VisualElement.IsVisibleProperty, nameof(DebtListViewModel.IsHirer));

            var balanceTap = new TapGestureRecognizer();
            balanceTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DebtListViewModel.InvoicesCommand));

            var balanceLabel = new Label();
            // With a culture such as en-US, a TotalBalance of 1234.5 shows as "1,234.50".
            balanceLabel.SetBinding(Label.TextProperty, nameof(DebtListViewModel.TotalBalance), stringFormat: "{0:N2}");
            // Tapping the balance runs InvoicesCommand, the same command bound to invoicesButton.
            balanceLabel.GestureRecognizers.Add(balanceTap);

            var balanceNote = new Label();
            balanceNote.SetBinding(VisualElement.IsVisibleProperty, nameof(DebtListViewModel.IsHirer));

            balanceHeader.Children.Add(balanceTitle);
            balanceHeader.Children.Add(balanceLabel);
            balanceHeader.Children.Add(balanceNote);
            #endregion

            #region Add Card
            var addCardLayout = new StackLayout();
            // One flag drives both visibility and enablement, so a hidden button is also disabled.
            addCardLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(DebtListViewModel.AddCardAvailability));

            var addCardButton = new Button();
            addCardButton.SetBinding(VisualElement.IsEnabledProperty, nameof(DebtListViewModel.AddCardAvailability));
            addCardLayout.Children.Add(addCardButton);
            #endregion

            #region Commands
            var commandsLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            // The payment button has no visibility binding of its own, so it disappears with this
            // row when IsHirer is false.
            commandsLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(DebtListViewModel.IsHirer));

            #region Invoices
            var invoicesButton = new Button();
            invoicesButton.SetBinding(VisualElement.IsVisibleProperty, nameof(DebtListViewModel.IsHirer));
            invoicesButton.SetBinding(Button.CommandProperty, nameof(DebtListViewModel.InvoicesCommand));
            #endregion
            #region Payment
            var paymentButton = new Button();
            paymentButton.SetBinding(Button.CommandProperty, nameof(DebtListViewModel.PaymentCommand));
            #endregion

            commandsLayout.Children.Add(invoicesButton);
            commandsLayout.Children.Add(paymentButton);
            #endregion

            // Children are stacked top to bottom in the order they are added here.
            var layout = new StackLayout();
            layout.Children.Add(balanceHeader);
            layout.Children.Add(apartmentsList);
            layout.Children.Add(addCardLayout);
            layout.Children.Add(commandsLayout);
            return layout;
        }
    }
}

/*
 * Keeps the page's chat control scrolled to newly added messages. On attach it looks up the
 * control by name and listens to the view model's message collection; on detach it stops listening
 * and clears both references.
 */
using System.Collections.Specialized;
using System.Threading.Tasks;
using Xamarin.Forms;
using Syncfusion.XForms.Chat;

namespace Ixrolia.Modules.BoardMessage
{
    public class BoardMessagePageBehavior : Behavior<BoardMessagePage>
    {
        BoardMessagePageViewModel viewModel;
        SfChat sfChat;

        protected override void OnAttachedTo(BoardMessagePage page)
        {
            sfChat = page?.FindByName<SfChat>("sfChat");

            // The binding context must already be this view model when attached, or no handler is
            // added and nothing ever scrolls.
            if (page?.BindingContext is BoardMessagePageViewModel viewModel)
            {
                this.viewModel = viewModel;
                if (this.viewModel.Messages != null)
                {
                    viewModel.Messages.CollectionChanged += Messages_CollectionChanged;
                }
            }

            base.OnAttachedTo(page);
        }

        async void Messages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions scroll; removals, replacements and resets are ignored.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (sfChat != null)
                {
                    foreach (var chatItem in e.NewItems)
                    {
                        // Waits 50 ms before each item, so three added messages finish scrolling
                        // after about 150 ms.
                        await Task.Delay(50);
                        // Checked again because detaching during the wait sets the field to null.
                        sfChat?.ScrollToMessage(chatItem);
                    }
                }
            }
        }

        protected override void OnDetachingFrom(BoardMessagePage page)
        {
            if (viewModel?.Messages != null)
            {
                viewModel.Messages.CollectionChanged -= Messages_CollectionChanged;
            }
            sfChat = null;
            this.viewModel = null;

            base.OnDetachingFrom(page);
        }
    }
}

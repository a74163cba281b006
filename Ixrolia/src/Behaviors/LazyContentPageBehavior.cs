using System;
using Ixrolia.Interfaces;
using Xamarin.Forms;

namespace Ixrolia.Behaviors
{
    /// <summary>
    /// Starts a tab's page (ITabbedPageContent.Init) the first time its tab is opened, so a tab
    /// that is never opened loads nothing.
    /// </summary>
    public class LazyContentPageBehavior : Behavior<Page>
    {
        private Page _page;

        protected override void OnAttachedTo(Page page)
        {
            base.OnAttachedTo(page);
            _page = page;

            if (page is IActiveAware activeAware)
                activeAware.IsActiveChanged += OnIsActiveChanged;
        }

        protected override void OnDetachingFrom(Page page)
        {
            if (page is IActiveAware activeAware)
                activeAware.IsActiveChanged -= OnIsActiveChanged;

            _page = null;
            base.OnDetachingFrom(page);
        }

        private void OnIsActiveChanged(object sender, EventArgs e)
        {
            if (!(sender is IActiveAware activeAware) || !activeAware.IsActive)
                return;

            activeAware.IsActiveChanged -= OnIsActiveChanged;
            (_page as ITabbedPageContent)?.Init();
        }
    }
}

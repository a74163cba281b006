/*
 * Lets a toolbar item be shown or hidden by adding it to, or removing it from, the ToolbarItems of
 * the page that NavigationManager reports as current at the moment IsVisible changes.
 */
using System;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class CustomToolbarItem : ToolbarItem
    {
        #region property

        /// <summary>
        /// The change callback runs only when the value changes, so the add or remove happens once
        /// per actual change.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create("IsVisible", typeof(Boolean), typeof(CustomToolbarItem), null, propertyChanged: VisibilityChanged);

        public Boolean IsVisible
        {
            get { return (Boolean)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        #endregion

        #region Event


        static void VisibilityChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var item = bindable as CustomToolbarItem;

            if (item == null)
                return;

            // The page is looked up on each change, so only the page that is current at that
            // moment is updated.
            var currentPage = NavigationManager.GetCurrentPage();
            var toolbarItemList = currentPage.ToolbarItems;

            if (toolbarItemList == null)
                return;

            if ((bool)newValue)
            {
                // The Contains checks keep the item from being added twice and avoid removing an
                // item that is not in the list.
                if (!toolbarItemList.Contains(item))
                    toolbarItemList.Add(item);
            }
            else
            {
                if (toolbarItemList.Contains(item))
                    toolbarItemList.Remove(item);
            }

        }
        #endregion
    }
}

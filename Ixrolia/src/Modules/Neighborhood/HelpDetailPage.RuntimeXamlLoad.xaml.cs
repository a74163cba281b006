/*
 * Builds this page's view tree from its XAML at runtime and assigns the named root element to its
 * field.
 */
using Autofac;
using Ixrolia.Core.Autofac;
using Ixrolia.Core.Common;
using Ixrolia.Core.DataStore;
using Ixrolia.Core.Helpers;
using Ixrolia.Core.Logger;
using Ixrolia.Core.Managers;
using Ixrolia.Core.Services;
using Ixrolia.Interfaces;
using Ixrolia.Modules.Neighborhood.Models;
using Ixrolia.Modules.Neighborhood.ViewModels;
using Ixrolia.Modules.Neighborhood.Views.HelpDetailSections;
using Ixrolia.Resources;
using Ixrolia.Views;
using Syncfusion.Core.Extensions;
using Syncfusion.XForms.BusyIndicator;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace Ixrolia.Modules.Neighborhood
{
    public partial class HelpDetailPage
    {
        #region Private Methods

        private void __InitComponentRuntime()
        {
            // Names in the XAML are registered during this load, so it must run before any
            // FindByName lookup.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(HelpDetailPage));
            // A missing name leaves the field null, and an element of another type throws on the
            // cast.
            HelpDetailPageRoot = (Ixrolia.Core.View.BaseViewPage)this.
                    FindByName("HelpDetailPageRoot");
        }
        #endregion
    }
}

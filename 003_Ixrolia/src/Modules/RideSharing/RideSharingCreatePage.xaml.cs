using System;
using System.Linq;
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.ModulesRes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.RideSharing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingCreatePage : BaseViewPage
    {
        #region Constructor

        public RideSharingCreatePage(BoardCategoryType category)
        {
            // The view model is created before InitializeComponent, so it exists before the XAML
            // bindings are set up.
            InitViewModel<RideSharingCreatePageViewModel>(
                new TypedParameter(typeof(BoardCategoryType), category));
            InitializeComponent();
        }

        public RideSharingCreatePage(string id)
        {
            // The post id is passed as a typed string parameter, so the view model is resolved for
            // editing an existing post.
            InitViewModel<RideSharingCreatePageViewModel>(new TypedParameter(typeof(string), id));
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Only a StackLayout whose first child is a TransparentTimePicker reacts; any other sender
        /// or layout is ignored. Focusing the picker opens its dialog, so the whole row acts as the
        /// picker's tap target.
        /// </summary>
        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            if (sender is StackLayout control 
                && control.Children.FirstOrDefault() is TransparentTimePicker timePicker) 
                timePicker.Focus();
        }
    }
}

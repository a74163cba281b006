using System;
using System.Collections.Generic;
using Ixrolia.Core.View;
using Ixrolia.DependencyServices;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AccountTransactionsPage :BaseViewPage
	{
		public AccountTransactionsPage(string apartmentExternalId,string profileExternalId)
		{
			this.InitViewModel<AccountTransactionsViewModel>(
				new Autofac.NamedParameter(nameof(apartmentExternalId), apartmentExternalId),
				new Autofac.NamedParameter(nameof(profileExternalId), profileExternalId)
			);
			InitializeComponent();
		}
		

		private void CategoryTapped(object sender, EventArgs e)
		{
			if (sender is Grid headerLayout)
			{
				View contentLayout;
				var height = 55;
				// A header counts as collapsed only while its HeightRequest is exactly 55; any
				// other height is treated as expanded and will collapse.
				var isCollapsing = headerLayout.HeightRequest != height;
				if (e is Xamarin.Forms.TappedEventArgs tappedEvent && 
				    tappedEvent.Parameter is List<TransactionInvoiceDto> contentList && contentList.Count > 0)
				{
					// Each invoice row adds 64 to the 55 header, so 3 invoices expand to 55 + 192
					// = 247.
					height += (contentList.Count * 64);
					contentLayout = headerLayout.FindByStyleId("sl_content");
					if (contentLayout == null)
						return;
					BindableLayout.SetItemsSource(contentLayout,contentList);

				}
				else
				{
					// A missing or empty invoice list leaves the header untouched, so empty
					// categories never expand.
					return;
				}
				
				var heightStart = headerLayout.HeightRequest;
				
				var arrowIcon = headerLayout.FindByStyleId("svgArrow");

				Animation arrowAnimation = null;
				if (arrowIcon != null)
					arrowAnimation = new Animation(v => arrowIcon.Rotation = v, isCollapsing ? 180 : 0 , isCollapsing ? 0 : 180);
				
				

				var collapseAnimation = new  Animation();
				var expandAnimation =
					new Animation(v => headerLayout.HeightRequest = v, heightStart,
						isCollapsing ? 55 : height, isCollapsing ? Easing.SpringIn : Easing.SpringOut);
				var opacityAnimation = new Animation(c => contentLayout.Opacity = c, isCollapsing ? 1 : 0, isCollapsing ? 0 : 1);
				collapseAnimation.Add(0, 1, expandAnimation);
				collapseAnimation.Add(0, 1, opacityAnimation);
				if (arrowAnimation != null)
					collapseAnimation.Add(0, 1, arrowAnimation);
				// Without a registered checker the change is animated.
				if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true)
				{
					collapseAnimation.Commit(this, "categoryExpandAnimation", length: 250);
					
				}
				else
				{
					// Invoking the callback with 1 sets height, opacity and arrow rotation
					// straight to their final values.
					collapseAnimation.GetCallback().Invoke(1);
				}
			}
		}
		
		private void Element_OnChildAdded(object sender, ElementEventArgs e)
		{
			if (sender is StackLayout stackLayout && stackLayout.Children.Count == 1 &&
			    stackLayout.Children[0] is Grid expansionLayout &&expansionLayout.GestureRecognizers.Count > 0
			    && expansionLayout.GestureRecognizers[0] is TapGestureRecognizer tapGesture)
			{
				// Passing the grid as sender lets CategoryTapped accept it, so a lone category
				// opens on its own.
				tapGesture.SendTapped(expansionLayout);
			}
		}
	}
}

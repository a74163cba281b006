/*
 * Builds in code the row template for a list of pending sites. Each row binds two stacked labels
 * to the item's SiteName and ProfileName and shows a delete icon and text on the right. Both the
 * icon and the text get their own tap recognizer, which runs a command on
 * RegisterMatchedSiteRoot's binding context and passes the row's item.
 */
using Ixrolia.Core.ConfigProvider;
using Ixrolia.Core.View;
using Ixrolia.Core.WindowState;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RegisterMatchedSite : BaseViewPage
	{
		/// <summary>
		/// Each call returns a new template, and the factory lambda runs once per created row, so
		/// no control is shared between rows.
		/// </summary>
		private DataTemplate LoadDataTemplate()
		{
			return new DataTemplate(() =>
			{
				var rootStack = new StackLayout { Spacing = 0 };

				var mainGrid = new Grid
				{
					Padding = new Thickness(20),
					BackgroundColor = Color.White,
					ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } },
					RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } },
				};

				var siteNameLabel = new Label14Bold { AutomationId = "RegisterMatchedSitePage_PendingSiteItemSiteName_Label", };
				siteNameLabel.SetBinding(Label.TextProperty, nameof(SiteItem.SiteName));
				mainGrid.Children.Add(siteNameLabel);

				var profileNameLabel = new Label14 { AutomationId = "RegisterMatchedSitePage_PendingSiteItemProfileName_Label" };
				// Row 1 puts the profile name under the site name in column 0, which takes the
				// remaining width.
				Grid.SetRow(profileNameLabel, 1);
				profileNameLabel.SetBinding(Label.TextProperty, nameof(SiteItem.ProfileName));
				mainGrid.Children.Add(profileNameLabel);

				var deleteStack = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Center
				};
				// Spanning both rows in the auto-width column keeps the delete controls centered
				// vertically to the right of both labels.
				Grid.SetRowSpan(deleteStack, 2);
				Grid.SetColumn(deleteStack, 1);

				var deleteIcon = new SvgView
				{
					Margin = new Thickness(7, 0, 0, 0),
					AutomationId = "RegisterMatchedSitePage_PendingSiteItemDelete_Icon",
					ImageColor = (Color)Application.Current.Resources["ErrorColor"],
					VerticalOptions = LayoutOptions.Center
				};
				deleteIcon.SetValue(SvgView.ImageProperty, "Close.svg");
				deleteIcon.SetValue(SvgView.SvgHeightProperty, 12);
				deleteIcon.SetValue(SvgView.SvgWidthProperty, 12);
				// The icon and the text each get their own recognizer, so tapping either one runs
				// the same command.
				deleteIcon.GestureRecognizers.Add(CreateLeaveSiteTapGesture());
				deleteStack.Children.Add(deleteIcon);

				var deleteLabel = new Label12
				{
					AutomationId = "RegisterMatchedSitePage_PendingSiteItemDelete_Label",
					Text = AppResources.SitedenAyril,
					TextColor = (Color)Application.Current.Resources["ErrorColor"],
					VerticalOptions = LayoutOptions.Center
				};
				deleteLabel.GestureRecognizers.Add(CreateLeaveSiteTapGesture());
				deleteStack.Children.Add(deleteLabel);

				mainGrid.Children.Add(deleteStack);
				rootStack.Children.Add(mainGrid);

				// The 2-unit gray line under the grid separates this row from the next.
				rootStack.Children.Add(new BoxView { HeightRequest = 2, Color = (Color)Application.Current.Resources["LightGray"] });

				return rootStack;
			});
		}

		private TapGestureRecognizer CreateLeaveSiteTapGesture()
		{
			var tapGesture = new TapGestureRecognizer();
			// The row's BindingContext is its item, so the command path is resolved through
			// RegisterMatchedSiteRoot's BindingContext instead.
			tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ShowLeaveSitePopupCommand", source: RegisterMatchedSiteRoot));
			// The "." path passes the whole bound item as the command parameter.
			tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
			return tapGesture;
		}
	}
}

/*
 * Builds the tab strip for the site financial status page in code and ties it to a view model. The
 * parameterless constructor loads the XAML and gives the tabs collection a per-item template. The
 * view-model constructor runs that first, then makes the view model the page's binding context. It
 * binds the tab list and the selected tab to that view model.
 */
using System;
using MvvmHelpers;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Xamarin.Forms;

namespace Ixrolia.Modules.SiteFinancialStatus
{
	public partial class SiteFinancialStatusPage : BaseViewPage
	{
		public SiteFinancialStatusPage()
		{
			InitializeComponent();

#pragma warning disable CS0618 // Type or member is obsolete
			// The DataTemplate factory runs once per item, so each tab gets its own grid, label
			// and underline.
			DataTemplate LoadDataTemplate()
			{
				return new DataTemplate(() =>
				{
					var grid = new Grid
					{
						HeightRequest = 40
					};

					// Both states set a white background, so a selected tab keeps the normal
					// background and shows selection only by text colour and underline.
					VisualStateManager.GetVisualStateGroups(grid).Add(
						new VisualStateGroup
						{
							Name =  "CommonStates" ,
							States =
							{
								new VisualState
								{
								   Name =  "Normal" ,
								   Setters =
								   {
									   new Setter
									   {
										   Property = VisualElement.BackgroundColorProperty,
										   Value = Color.White
									   }
								   }
								},
								new VisualState
								{
								   Name =  "Selected" ,
								   Setters =
								   {
									   new Setter
									   {
										   Property = VisualElement.BackgroundColorProperty,
										   Value = Color.White
									   }
								   }
								}
							}
						});

					var label = new Label14Bold {Margin = new Thickness(20,0),
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center};
					// These bindings have no Source, so they resolve against each tab item as its
					// binding context.
					label.SetBinding(Label.TextProperty, new Binding("Title"));
					// The converter is fetched from application resources when each item is built,
					// and a missing key throws.
					label.SetBinding(Label.TextColorProperty, new Binding("IsSelected", converter: (IValueConverter)Application.Current.Resources["BoolToSelectedColorConverter"]));

					var underline = new BoxView { BackgroundColor = (Color)Application.Current.Resources["PrimaryColor"], HeightRequest = 2, HorizontalOptions = LayoutOptions.FillAndExpand,
										VerticalOptions = LayoutOptions.EndAndExpand };
					underline.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected"));

					grid.Children.Add(label);
					grid.Children.Add(underline);

					return grid;
				});
			}
#pragma warning restore CS0618 // Type or member is obsolete

			cv_tabs.ItemTemplate = LoadDataTemplate();
		}

		/// <summary>
		/// Chaining to this() ensures cv_tabs exists and has its template before the bindings below
		/// are set.
		/// </summary>
		public SiteFinancialStatusPage(SiteFinancialStatusPageViewModel ViewModel) : this()
		{
			this.ViewModel = ViewModel;

#pragma warning disable CS8632 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.
			#region Bindings

			this.SetBinding(BindingContextProperty, new Binding()
			{
				Source = ViewModel
			});

			// With no Source, this path resolves against the page's binding context, which is the
			// view model set just above.
			cv_tabs.SetBinding(ItemsView.ItemsSourceProperty, new Binding()
            {
				Path = nameof(SiteFinancialStatusPageViewModel.TabItems)
            });

			cv_tabs.SetBinding(SelectableItemsView.SelectedItemProperty, new Binding()
			{
				Path =  nameof(SiteFinancialStatusPageViewModel.SelectedTabItem)
			});

		    #endregion
#pragma warning restore CS8632 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.
		}
	}
}

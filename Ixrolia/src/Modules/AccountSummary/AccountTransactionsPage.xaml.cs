/*
 * Builds a Xamarin.Forms page that shows apartment tiles, collapsible category rows and the
 * invoice rows under each category. The constructor creates the view model with two named Autofac
 * parameters, then puts three code-built data templates into the page resources before the XAML
 * loads. Category rows start at a fixed height of 55. Tapping one fills its hidden content stack
 * with that category's invoices and animates the row height, the content opacity and an arrow's
 * rotation. Element_OnChildAdded taps the first category automatically when a stack layout gets
 * its only child. The templates reach view-model commands through the page's BindingContext, and
 * they look up converters and colors in the page resources first, then the application resources.
 */
using System;
using System.Collections.Generic;
using Ixrolia.Converters;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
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
			// Autofac matches a NamedParameter by constructor parameter name, so the view model's
			// constructor must use the names apartmentExternalId and profileExternalId; nameof
			// keeps them tied to this constructor's parameters.
			this.InitViewModel<AccountTransactionsViewModel>(
				new Autofac.NamedParameter(nameof(apartmentExternalId), apartmentExternalId),
				new Autofac.NamedParameter(nameof(profileExternalId), profileExternalId)
			);
			// The templates are registered before InitializeComponent so the markup can refer to
			// them by key when it loads. Each template builds its views lazily, so converter and
			// color lookups run when an item is created, not here.
			Resources.Add("ApartmentItemTemplate", CreateApartmentItemTemplate());
			Resources.Add("InvoiceItemTemplate", LoadDataTemplate());
			Resources.Add("CategoryItemTemplate", CreateCategoryTemplate());
			InitializeComponent();
		}
		

		/// <summary>
		/// Toggles a category row between its collapsed height of 55 and an expanded height of 55
		/// plus 64 for each invoice. An empty or missing invoice list never expands the row.
		/// </summary>
		private void CategoryTapped(object sender, EventArgs e)
		{
			if (sender is Grid headerLayout)
			{
				View contentLayout;
				var height = 55;
				// A row at any height other than 55 counts as expanded, so this tap collapses it.
				var isCollapsing = headerLayout.HeightRequest != height;
				if (e is Xamarin.Forms.TappedEventArgs tappedEvent && 
				    tappedEvent.Parameter is List<TransactionInvoiceDto> contentList && contentList.Count > 0)
				{
					// Each invoice row is built with HeightRequest 64 in LoadDataTemplate, so 3
					// invoices give 55 + 3 × 64 = 247.
					height += (contentList.Count * 64);
					// Looks up the content stack by the StyleId set in CreateCategoryView; the two
					// strings must change together.
					contentLayout = headerLayout.FindByStyleId("sl_content");
					if (contentLayout == null)
						return;
					// The items source is reassigned on every tap, when collapsing as well as when
					// expanding, so the invoice rows are rebuilt from the current list.
					BindableLayout.SetItemsSource(contentLayout,contentList);

				}
				else
				{
					return;
				}
				
				// Starting from the current HeightRequest lets the height animation run from
				// wherever the row is now.
				var heightStart = headerLayout.HeightRequest;
				
				var arrowIcon = headerLayout.FindByStyleId("svgArrow");

				Animation arrowAnimation = null;
				if (arrowIcon != null)
					arrowAnimation = new Animation(v => arrowIcon.Rotation = v, isCollapsing ? 180 : 0 , isCollapsing ? 0 : 180);
				
				

				// Empty parent animation. Each child is added over the full 0–1 span, so height,
				// opacity and arrow all run together over the same length.
				var collapseAnimation = new  Animation();
				var expandAnimation =
					new Animation(v => headerLayout.HeightRequest = v, heightStart,
						isCollapsing ? 55 : height, isCollapsing ? Easing.SpringIn : Easing.SpringOut);
				// contentLayout is always assigned here, because every path that skips the
				// assignment returns first.
				var opacityAnimation = new Animation(c => contentLayout.Opacity = c, isCollapsing ? 1 : 0, isCollapsing ? 0 : 1);
				collapseAnimation.Add(0, 1, expandAnimation);
				collapseAnimation.Add(0, 1, opacityAnimation);
				if (arrowAnimation != null)
					collapseAnimation.Add(0, 1, arrowAnimation);
				// With no IAnimationsChecker registered, animations are treated as enabled.
				if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true)
				{
					collapseAnimation.Commit(this, "categoryExpandAnimation", length: 250);
					
				}
				else
				{
					// Invoking the callback at 1 applies the end values of every child animation
					// at once, so the row reaches the same final state with no animation.
					collapseAnimation.GetCallback().Invoke(1);
				}
			}
		}
		
		/// <summary>
		/// The Count == 1 check means only the first child added triggers this. That child must be
		/// a Grid whose first gesture recognizer is a tap.
		/// </summary>
		private void Element_OnChildAdded(object sender, ElementEventArgs e)
		{
			if (sender is StackLayout stackLayout && stackLayout.Children.Count == 1 &&
			    stackLayout.Children[0] is Grid expansionLayout &&expansionLayout.GestureRecognizers.Count > 0
			    && expansionLayout.GestureRecognizers[0] is TapGestureRecognizer tapGesture)
			{
				// SendTapped raises Tapped with the recognizer's CommandParameter, the bound
				// invoice list, so CategoryTapped receives it exactly as it would from a real tap.
				tapGesture.SendTapped(expansionLayout);
			}
		}

		/// <summary>
		/// Apartment tile: a white inner frame holds the name and balance, and the outer frame is
		/// colored by FillColor. The outer frame's 1-unit padding on every side except the bottom
		/// shows that color as a border, and a white arrow sits below in the fill color.
		/// </summary>
		private DataTemplate CreateApartmentItemTemplate()
		{
			return new DataTemplate(() =>
			{
				var tapGesture = new TapGestureRecognizer();
				// Inside the template the BindingContext is the apartment item, so the command
				// path goes through the page (source: this) to reach the view model. The "."
				// parameter passes the item itself.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ApartmentSelectCommand", source: this));
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

				var displayNameLabel = new Label10
				{
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					HorizontalTextAlignment = TextAlignment.Center,
					LineBreakMode = LineBreakMode.TailTruncation,
					MaxLines = 2,
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				displayNameLabel.SetBinding(Label.TextProperty, nameof(TransactionApartmentDto.DisplayName));

				var balanceLabel = new Label12Bold
				{
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.EndAndExpand
				};
				// If MoneyConverter is not found, the cast yields null and the balance binds
				// without conversion.
				balanceLabel.SetBinding(Label.TextProperty, new Binding(
					nameof(TransactionApartmentDto.Balance),
					converter: (IValueConverter)FindStaticResource("MoneyConverter"),
					converterParameter: MoneyFormatType.MinusAndPlus));
				balanceLabel.SetBinding(Label.TextColorProperty, nameof(TransactionApartmentDto.TextColor));

				var textStack = new StackLayout
				{
					Margin = new Thickness(6, 8),
					Spacing = 0
				};
				textStack.Children.Add(displayNameLabel);
				textStack.Children.Add(balanceLabel);

				var innerFrame = new Frame
				{
					Margin = new Thickness(0),
					Padding = new Thickness(1),
					BackgroundColor = Color.White,
					CornerRadius = 4,
					HasShadow = false,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Content = textStack
				};

				var arrow = new SvgView
				{
					Margin = new Thickness(0, 3),
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				arrow.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
				arrow.SetValue(SvgView.ImageProperty, "ArrowDownFill.svg");
				arrow.SetValue(SvgView.ImageColorProperty, Color.White);
				arrow.SetValue(SvgView.IsDefaultColorProperty, false);
				arrow.SetValue(SvgView.SvgHeightProperty, 3);
				arrow.SetValue(SvgView.SvgWidthProperty, 7);
				Grid.SetRow(arrow, 1);

				var grid = new Grid
				{
					RowDefinitions = new RowDefinitionCollection
					{
						new RowDefinition { Height = GridLength.Star },
						new RowDefinition { Height = GridLength.Auto }
					},
					RowSpacing = 0
				};
				grid.Children.Add(innerFrame);
				grid.Children.Add(arrow);

				var outerFrame = new Frame
				{
					Margin = new Thickness(0),
					Padding = new Thickness(1, 1, 1, 0),
					CornerRadius = 4,
					HasShadow = false,
					HeightRequest = 72,
					WidthRequest = 115,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Start,
					Content = grid
				};
				outerFrame.SetBinding(VisualElement.BackgroundColorProperty, nameof(TransactionApartmentDto.FillColor));
				outerFrame.GestureRecognizers.Add(tapGesture);

				return outerFrame;
			});
		}

		/// <summary>
		/// Searches the page resources, then the application resources, and returns null when
		/// neither has the key.
		/// </summary>
		private object FindStaticResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;

			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;

			return null;
		}

		/// <summary>
		/// Invoice row, 64 high to match the per-invoice height used in CategoryTapped. The three
		/// columns hold the date (44 wide), the description (star) and the amounts (auto).
		/// </summary>
		public DataTemplate LoadDataTemplate()
		{
			return new DataTemplate(() =>
			{
				var root = new Grid
				{
					HeightRequest = 64,
					ColumnSpacing = 0,
					RowSpacing = 5,
					BackgroundColor = new Color(0.9725490212440491, 0.9725490212440491, 0.9725490212440491, 1),
					ColumnDefinitions = new ColumnDefinitionCollection
				{
					new ColumnDefinition { Width = 44 },
					new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
					new ColumnDefinition { Width = GridLength.Auto }
				}
				};
				// Like the apartment tile, the tap reaches InvoiceDetailCommand through the page's
				// BindingContext and passes the invoice item as the parameter.
				var tap = new TapGestureRecognizer();
				tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.InvoiceDetailCommand", source: this));
				tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				root.GestureRecognizers.Add(tap);

				var shortYearMonthDayTime = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 0, VerticalOptions = LayoutOptions.CenterAndExpand };
				{
					var dateLabel = new Label16Bold { HorizontalOptions = LayoutOptions.CenterAndExpand, HorizontalTextAlignment = TextAlignment.Center };
					// The same CreateDate is shown three times; the DateConverter parameter picks
					// the day, the short month or the year for each label.
					dateLabel.SetBinding(Label.TextProperty, new Binding("CreateDate", BindingMode.Default, (IValueConverter)FindStaticResource("DateConverter"), DateFormatType.Day));
					dateLabel.TextColor = Color.FromHex("#a6a6a6");
					shortYearMonthDayTime.Children.Add(dateLabel);
				}

				{
					var shortMonthLabel = new Label9Bold { HorizontalOptions = LayoutOptions.CenterAndExpand, HorizontalTextAlignment = TextAlignment.Center };
					shortMonthLabel.SetBinding(Label.TextProperty, new Binding("CreateDate", BindingMode.Default, (IValueConverter)FindStaticResource("DateConverter"), DateFormatType.ShortMonth));
					shortMonthLabel.TextColor = Color.FromHex("#a6a6a6");
					shortYearMonthDayTime.Children.Add(shortMonthLabel);
				}

				{
					var yearLabel = new Label9Bold { HorizontalOptions = LayoutOptions.CenterAndExpand, HorizontalTextAlignment = TextAlignment.Center };
					yearLabel.SetBinding(Label.TextProperty, new Binding("CreateDate", BindingMode.Default, (IValueConverter)FindStaticResource("DateConverter"), DateFormatType.Year));
					yearLabel.TextColor = Color.FromHex("#a6a6a6");
					shortYearMonthDayTime.Children.Add(yearLabel);
				}
				root.Children.Add(shortYearMonthDayTime);

				var description = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 4, VerticalOptions = LayoutOptions.CenterAndExpand };
				Grid.SetColumn(description, 1);

				var dueDate = new StackLayout { Orientation = StackOrientation.Horizontal };

				{
					var dueDateSpan = new Span();
					// The due date is a span inside the "last payment" label, so hiding the label
					// through HasDueDate hides the date as well.
					dueDateSpan.SetBinding(Span.TextProperty, new Binding("DueDate", BindingMode.Default, (IValueConverter)FindStaticResource("DateConverter"), DateFormatType.DateNumber));
					var lastPaymentLabel = new Label10
					{
						HorizontalOptions = LayoutOptions.Start,
						LineBreakMode = LineBreakMode.TailTruncation,
						VerticalOptions = LayoutOptions.CenterAndExpand,
						TextColor = Color.FromHex("#a6a6a6"),
						FormattedText = new FormattedString
						{
							Spans =
							{
								new Span { Text = AppResources.LastPayment},
								new Span { Text =" "},
								dueDateSpan,
							}
						}
					};
					lastPaymentLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(TransactionInvoiceDto.HasDueDate));
					dueDate.Children.Add(lastPaymentLabel);
				}

				var tag = new TagLabel
				{
					Text = AppResources.OverDue,
					TextColor = IxroliaColors.ErrorColor,
					BorderColor = IxroliaColors.ErrorColor,
					FillColor = Color.White,
					VerticalOptions = LayoutOptions.Center
				};

				// The overdue tag shows only when IsDueDateExpired is true, independently of the
				// due-date label's visibility.
				tag.SetBinding(VisualElement.IsVisibleProperty, nameof(TransactionInvoiceDto.IsDueDateExpired));
				dueDate.Children.Add(tag);

				description.Children.Add(dueDate);

				{
					var transactionDescription = new Label12 { HorizontalOptions = LayoutOptions.Start, LineBreakMode = LineBreakMode.TailTruncation, MaxLines = 2 };
					// StringEmptyToDashConverter decides what an empty description displays.
					transactionDescription.SetBinding(Label.TextProperty, new Binding(nameof(TransactionInvoiceDto.Description), BindingMode.Default, (IValueConverter)FindStaticResource("StringEmptyToDashConverter")));
					transactionDescription.VerticalOptions = LayoutOptions.CenterAndExpand;
					description.Children.Add(transactionDescription);
				}
				root.Children.Add(description);

				var money = new StackLayout { Margin = new Thickness(12, 0, 12, 0), HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 0, VerticalOptions = LayoutOptions.CenterAndExpand };
				Grid.SetColumn(money, 2);

				{
					var amountSpan = new Span();
					amountSpan.SetBinding(Span.TextProperty, new Binding(nameof(TransactionInvoiceDto.Amount), BindingMode.Default, (IValueConverter)FindStaticResource("MoneyConverter"), MoneyFormatType.MinusAndPlus));
					var amountValue = new Label14Bold { FormattedText = new FormattedString { Spans = { amountSpan } }, HorizontalOptions = LayoutOptions.End, HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Center };
					// Text and color both bind to Amount; MoneyColorConverter picks the color from
					// the same value the MoneyConverter formats.
					amountValue.SetBinding(Label.TextColorProperty, new Binding(nameof(TransactionInvoiceDto.Amount), BindingMode.Default, (IValueConverter)FindStaticResource("MoneyColorConverter"), MoneyColorType.MinusAndPlus));
					money.Children.Add(amountValue);
				}

				{
					var balanceSpan = new Span();
					balanceSpan.SetBinding(Span.TextProperty, new Binding(nameof(TransactionInvoiceDto.Balance), BindingMode.Default, (IValueConverter)FindStaticResource("MoneyConverter"), MoneyFormatType.MinusAndPlus));
					var balanceLabel = new Label10 { FormattedText = new FormattedString { Spans = { new Span { Text = AppResources.ShortBalance }, new Span { Text = " " }, balanceSpan } }, HorizontalOptions = LayoutOptions.End, HorizontalTextAlignment = TextAlignment.End, LineBreakMode = LineBreakMode.TailTruncation, VerticalOptions = LayoutOptions.CenterAndExpand };
					balanceLabel.TextColor = Color.FromHex("#a6a6a6");
					money.Children.Add(balanceLabel);
				}
				root.Children.Add(money);

				// LineColor must resolve. Unboxing a missing resource (null) to Color throws.
				// DefaultTextColor in CreateCategoryView is under the same rule.
				var line = new BoxView { BackgroundColor = (Color)FindStaticResource("LineColor"), HeightRequest = 1, VerticalOptions = LayoutOptions.End, Margin = new Thickness(20, 0, 0, 0) };
				Grid.SetColumnSpan(line, 3);
				root.Children.Add(line);
				return root;
			});
		}

		private DataTemplate CreateCategoryTemplate()
		{
			// Passing the method group means every category item gets a new view built by
			// CreateCategoryView.
			return new DataTemplate(CreateCategoryView);
		}

		private object CreateCategoryView()
		{
			// Row 0 is the fixed 55-unit header and row 1 holds the invoices. The grid's
			// HeightRequest of 55 is the collapsed height that CategoryTapped compares against and
			// animates.
			var categoryGrid = new Grid
			{
				BackgroundColor = Color.White,
				ColumnSpacing = 0,
				HeightRequest = 55,
				RowSpacing = 0,
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = GridLength.Auto },
					new ColumnDefinition { Width = new GridLength(40) },
				},
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(55) },
					new RowDefinition { Height = GridLength.Star },
				},
			};

			var categoryTap = new TapGestureRecognizer();
			// The tap's CommandParameter is bound to the invoices, which CategoryTapped lays out
			// under the row.
			categoryTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(TransactionCategoryDto.Invoices));
			// The tap is handled through the Tapped event, not a Command, so CategoryTapped gets
			// this grid as sender and the bound invoice list as TappedEventArgs.Parameter.
			categoryTap.Tapped += CategoryTapped;
			categoryGrid.GestureRecognizers.Add(categoryTap);

			var nameLbl = new Label14
			{
				Margin = new Thickness(12, 0, 10, 0),
				LineBreakMode = LineBreakMode.TailTruncation,
				VerticalOptions = LayoutOptions.Center,
			};
			nameLbl.SetBinding(Xamarin.Forms.Label.TextProperty, nameof(TransactionCategoryDto.Name));
			categoryGrid.Children.Add(nameLbl);

			var balanceLbl = new Label14Bold
			{
				HorizontalOptions = LayoutOptions.End,
				TextColor = (Color)FindStaticResource("DefaultTextColor"),
				VerticalOptions = LayoutOptions.Center,
			};
			Grid.SetColumn(balanceLbl, 1);
			balanceLbl.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(TransactionCategoryDto.Balance),
				converter: (IValueConverter)FindStaticResource("MoneyConverter"),
				converterParameter: MoneyFormatType.MinusAndPlus));
			categoryGrid.Children.Add(balanceLbl);

			var svgArrow = new SvgView
			{
				Margin = new Thickness(0, 0, 4, 0),
				HorizontalOptions = LayoutOptions.Center,
				ImageColor = (Color)FindStaticResource("DefaultTextColor"),
				StyleId = "svgArrow",
				VerticalOptions = LayoutOptions.Center,
			};
			Grid.SetColumn(svgArrow, 2);
			svgArrow.SetValue(SvgView.ImageProperty, "ArrowDown.svg");
			svgArrow.SetValue(SvgView.SvgHeightProperty, 22);
			svgArrow.SetValue(SvgView.SvgWidthProperty, 22);
			categoryGrid.Children.Add(svgArrow);

			var separator = new BoxView
			{
				BackgroundColor = (Color)FindStaticResource("LineColor"),
				HeightRequest = 1,
				StyleId = "bv_separator",
				VerticalOptions = LayoutOptions.EndAndExpand,
			};
			Grid.SetColumnSpan(separator, 3);
			categoryGrid.Children.Add(separator);

			var contentGrid = new Grid { StyleId = "gr_content" };
			Grid.SetRow(contentGrid, 1);
			Grid.SetColumnSpan(contentGrid, 3);

			var contentStack = new StackLayout
			{
				BackgroundColor = Color.White,
				Spacing = 0,
				StyleId = "sl_content",
			};
			// Only the item template is set here; the items source is set in CategoryTapped when
			// the row is tapped.
			BindableLayout.SetItemTemplate(contentStack, (DataTemplate)FindStaticResource("InvoiceItemTemplate"));
			contentGrid.Children.Add(contentStack);

			// Two 2-unit strips overlap the top and bottom edges of the invoice list. The lower
			// one is flipped with RotationX 180 and pushed down by its −1 bottom margin.
			contentGrid.Children.Add(new MaterialFrame
			{
				Margin = new Thickness(0, -2, 0, 0),
				BackgroundColor = Color.White,
				HeightRequest = 2,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
			});

			contentGrid.Children.Add(new MaterialFrame
			{
				Margin = new Thickness(0, 0, 0, -1),
				BackgroundColor = Color.FromHex("#F8F8F8"),
				HeightRequest = 2,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				RotationX = 180,
				VerticalOptions = LayoutOptions.End,
			});

			categoryGrid.Children.Add(contentGrid);

			return categoryGrid;
		}
	}
}

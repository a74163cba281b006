/*
 * Builds one invoice row as a ViewCell entirely in code and returns a new cell on each call. The
 * left column shows the due date with an overdue tag, and below it the category and description.
 * The right column shows the amount and the remaining balance, and a thin line runs along the
 * bottom. Most bindings resolve against the row's own item. The two currency spans instead bind to
 * an element named InvoicesPageRoot, which FindPageRoot looks up through the name scopes of
 * parentValues. Converters, colours and texts are read from Application.Current.Resources when the
 * cell is built, so those keys must already be registered.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Ixrolia.Modules.AccountSummary
{
	public partial class InvoicesPage : Ixrolia.Core.View.BaseViewPage
	{
		private sealed partial class ayo
		{
			internal object LoadDataTemplate()
			{
				// Walks parentValues in order and returns the first InvoicesPageRoot found in a
				// bindable parent's name scope, or null when none has one.
				object FindPageRoot()
				{
					foreach (var parent in parentValues)
					{
						// The null-conditional skips parents that have no name scope attached.
						if (parent is BindableObject bindable && NameScope.GetNameScope(bindable)?.FindByName("InvoicesPageRoot") is object root)
							return root;
					}
					return null;
				}

				var cell = new ViewCell();
				// Each cell gets its own name scope, so names used inside one row stay local to
				// it.
				NameScope.SetNameScope(cell, new NameScope());

				var dueDateLabel = new Ixrolia.CustomControls.Label10Bold
				{
					LineBreakMode = LineBreakMode.TailTruncation,
					LineHeight = 1.2,
					MaxLines = 1,
					VerticalOptions = LayoutOptions.Center
				};
				// The DateConverter formats DueDate using the LongMonthUpperCase parameter, and
				// IsDueDateExpired picks the text colour through DateColorConverter.
				dueDateLabel.SetBinding(Label.TextProperty, new Binding("DueDate", converter: (IValueConverter)Application.Current.Resources["DateConverter"], converterParameter: Ixrolia.CustomControls.DateFormatType.LongMonthUpperCase));
				dueDateLabel.SetBinding(Label.TextColorProperty, new Binding("IsDueDateExpired", converter: (IValueConverter)Application.Current.Resources["DateColorConverter"]));

				var overDueTag = new Ixrolia.CustomControls.TagLabel
				{
					BorderColor = (Color)Application.Current.Resources["ErrorColor"],
					FillColor = Color.White,
					Text = global::Ixrolia.Globalization.AppResources.OverDue,
					TextColor = (Color)Application.Current.Resources["ErrorColor"],
					VerticalOptions = LayoutOptions.Center
				};
				// The same IsDueDateExpired flag that colours the date also shows or hides this
				// tag.
				overDueTag.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDueDateExpired"));

				var categorySpan = new Span();
				categorySpan.SetBinding(Span.TextProperty, new Binding("CategoryName"));
				var descriptionSpan = new Span();
				descriptionSpan.SetBinding(Span.TextProperty, new Binding("Description"));

				var amountLabel = new Ixrolia.CustomControls.Label16Bold
				{
					HorizontalOptions = LayoutOptions.End,
					LineBreakMode = LineBreakMode.NoWrap,
					MaxLines = 1,
					VerticalOptions = LayoutOptions.Center
				};
				amountLabel.SetBinding(Label.TextColorProperty, new Binding("AmountColor"));

				var amountSpan = new Span();
				amountSpan.SetBinding(Span.TextProperty, new Binding("FormattedAmount"));
				var amountCurrencySpan = new Span();
				// The currency comes from the page's BindingContext rather than the row item, so
				// every row shows the same currency. FindPageRoot runs once for each of the two
				// currency spans in every cell.
				amountCurrencySpan.SetBinding(Span.TextProperty, new Binding("BindingContext.ApartmentDetail.Currency", source: FindPageRoot()));

				amountLabel.FormattedText = new FormattedString
				{
					Spans =
					{
						amountSpan,
						new Span { Text = " " },
						amountCurrencySpan
					}
				};

				var balanceSpan = new Span();
				// The balance text is built by MoneyConverter using the OnlyPlusReverse format.
				balanceSpan.SetBinding(Span.TextProperty, new Binding("Balance", converter: (IValueConverter)Application.Current.Resources["MoneyConverter"], converterParameter: Ixrolia.CustomControls.MoneyFormatType.OnlyPlusReverse));
				var balanceCurrencySpan = new Span();
				balanceCurrencySpan.SetBinding(Span.TextProperty, new Binding("BindingContext.ApartmentDetail.Currency", source: FindPageRoot()));

				var amountStack = new StackLayout
				{
					Margin = new Thickness(0, 20, 20, 20),
					HorizontalOptions = LayoutOptions.End,
					Orientation = StackOrientation.Vertical,
					VerticalOptions = LayoutOptions.Center,

					Children =
					{
						amountLabel,

						new Ixrolia.CustomControls.Label12
						{
							HorizontalOptions = LayoutOptions.End,
							LineBreakMode = LineBreakMode.NoWrap,
							MaxLines = 1,
							VerticalOptions = LayoutOptions.Center,

							FormattedText = new FormattedString
							{
								Spans =
								{
									new Span { Text = global::Ixrolia.Globalization.AppResources.Remaining },
									balanceSpan,
									new Span { Text = " " },
									balanceCurrencySpan
								}
							}
						}
					}
				};
				// Column 1 is Auto-width for the amounts, while the left stack stays in the
				// default column 0, which is star-sized and takes the remaining width.
				Grid.SetColumn(amountStack, 1);

				var separator = new BoxView
				{
					BackgroundColor = (Color)Application.Current.Resources["LightGray"],
					HeightRequest = 1,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.End
				};
				// Spans both columns so the 1-unit line crosses the full row, and VerticalOptions
				// End pins it to the bottom.
				Grid.SetColumnSpan(separator, 2);

				cell.View = new Grid
				{
					BackgroundColor = Color.White,
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
						new ColumnDefinition { Width = GridLength.Auto }
					},
					ColumnSpacing = 10,

					Children =
					{
						new StackLayout
						{
							// The right margin is 0 because ColumnSpacing of 10 already separates
							// this column from the amount stack, which carries the 20 outer right
							// margin.
							Margin = new Thickness(20, 20, 0, 20),
							HorizontalOptions = LayoutOptions.Start,
							Orientation = StackOrientation.Vertical,
							Spacing = 9,
							VerticalOptions = LayoutOptions.Center,

							Children =
							{
								new StackLayout
								{
									Orientation = StackOrientation.Horizontal,
									Spacing = 8,

									Children =
									{
										dueDateLabel,
										overDueTag
									}
								},

								new Ixrolia.CustomControls.Label14
								{
									HorizontalOptions = LayoutOptions.Start,
									HorizontalTextAlignment = TextAlignment.Start,
									LineBreakMode = LineBreakMode.WordWrap,
									LineHeight = 1.28,
									TextColor = (Color)Application.Current.Resources["DarkGray"],

									FormattedText = new FormattedString
									{
										Spans =
										{
											categorySpan,
											new Span { Text = " - " },
											descriptionSpan
										}
									}
								}
							}
						},

						amountStack,

						separator
					}
				};

				// The returned cell holds its own fresh controls, and no instance is shared
				// between rows.
				return cell;
			}
		}
	}
}

/*
 * Builds the invoice detail popup in code and paints its white card with SkiaSharp. The root grid
 * has two auto-sized rows. In each row, a canvas whose PaintSurface handler draws the card shape
 * sits under a layout of labels and buttons bound by name to the BindingContext. The header row
 * shows the icon, title and dates. The content row shows the category, the amounts, and the pay
 * and receipt buttons, which pass the BindingContext itself as their command parameter. Tapping
 * the close area runs DialogManager.CloseActionPopupCommand.
 */
using Ixrolia.Converters;
using Ixrolia.CustomControls;
using Ixrolia.Effects;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoiceDetailPopup : ContentView
    {
        /// <summary>
        /// Set to this popup in InitializeComponent.
        /// </summary>
        private ContentView InvoicesDetailPopupRoot;

        public InvoiceDetailPopup()
        {
            // Runs the class's own InitializeComponent, which builds the whole view tree, sets
            // Resources and hooks up both paint handlers.
            InitializeComponent();
        }

        /// <summary>
        /// Paints the card: rounded top corners and an inward curve at each bottom corner, in white
        /// on a transparent background.
        /// </summary>
        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            SKImageInfo info = args.Info;
            SKSurface surface = args.Surface;
            SKCanvas canvas = surface.Canvas;
            // Clearing to transparent leaves everything outside the path see-through, so the
            // shaped corners show whatever lies behind the view.
            canvas.Clear();

            using (SKPaint paint = new SKPaint
            {

                Style = SKPaintStyle.Fill,
                Color = SKColors.White,
                StrokeWidth = 0,
                IsAntialias = true,
                IsDither = true,
                StrokeCap = SKStrokeCap.Round,
                StrokeJoin = SKStrokeJoin.Round
            })
            {
                // The surface rect starts at 0,0, so rect.Height is also its bottom edge.
                SKRectI rect = info.Rect;
                // Passing 10 to Extensions.DoubleDpToPixelOnFloat gives the radius r in the
                // surface's pixel units, and every coordinate below is built from r.
                float roundedCornerRadius = Ixrolia.Utility.Extensions.DoubleDpToPixelOnFloat(double.Parse("10"));
                using (SKPath path = new SKPath())
                {
                    // The path starts just right of the top-left corner so that the final arc can
                    // end back on this point.
                    path.MoveTo(rect.Left + roundedCornerRadius, rect.Top);
                    path.LineTo(rect.Right - roundedCornerRadius, rect.Top);
                    // Tangent arc: rounds the corner at the first point with the given radius and
                    // ends on the line towards the second point.
                    path.ArcTo(new SKPoint(rect.Right, rect.Top), new SKPoint(rect.Right, rect.Top + roundedCornerRadius), roundedCornerRadius);
                    // The right edge stops 2r above the bottom, where the inward curve begins.
                    path.LineTo(rect.Right, rect.Height - roundedCornerRadius * 2);
                    // Each bottom curve spans 2r in height and pulls in by up to 1.5r. With r = 10
                    // px it starts 20 px above the bottom, and its control points sit 15 px in
                    // from the edge.
                    path.CubicTo(
                        point0: new SKPoint(rect.Right - roundedCornerRadius * 1.5F, rect.Height - roundedCornerRadius * 2),
                        point1: new SKPoint(rect.Right - roundedCornerRadius * 1.5F, rect.Height),
                        point2: new SKPoint(rect.Right, rect.Height));
                    // The bottom edge runs straight from right to left at full height.
                    path.LineTo(rect.Left, rect.Height);
                    // This mirrors the right curve: it rises from the bottom-left corner to 2r
                    // above it, with control points 1.5r in from the left edge.
                    path.CubicTo(
                        point0: new SKPoint(rect.Left + roundedCornerRadius * 1.5F, rect.Height),
                        point1: new SKPoint(rect.Left + roundedCornerRadius * 1.5F, rect.Height - roundedCornerRadius * 2),
                        point2: new SKPoint(rect.Left, rect.Height - roundedCornerRadius * 2));
                    path.LineTo(rect.Left, rect.Top + roundedCornerRadius);
                    // Rounds the top-left corner and ends at the starting point.
                    path.ArcTo(new SKPoint(rect.Left, rect.Top), new SKPoint(rect.Left + roundedCornerRadius, rect.Top), roundedCornerRadius);
                    path.Close();
                    canvas.DrawPath(path, paint);
                }
            }
        }

        /// <summary>
        /// Paints the content panel: square top corners and rounded bottom corners.
        /// </summary>
        void OnCanvasViewPaintSurfaceContent(object sender, SKPaintSurfaceEventArgs args)
        {
            SKImageInfo info = args.Info;
            SKSurface surface = args.Surface;
            SKCanvas canvas = surface.Canvas;
            canvas.Clear();

            using (SKPaint paint = new SKPaint
            {
                Style = SKPaintStyle.Fill,
                Color = SKColors.White,
                StrokeWidth = 0,
                IsAntialias = true,
                IsDither = true,
                StrokeCap = SKStrokeCap.Round,
                StrokeJoin = SKStrokeJoin.Round
            })
            {
                SKRectI rect = info.Rect;
                float roundedCornerRadius = Ixrolia.Utility.Extensions.DoubleDpToPixelOnFloat(double.Parse("10"));
                using (SKPath path = new SKPath())
                {
                    // Both top corners stay square, and only the bottom corners are rounded, using
                    // the same radius r as the header card.
                    path.MoveTo(rect.Left, rect.Top);
                    path.LineTo(rect.Right, rect.Top);
                    path.LineTo(rect.Right, rect.Height - roundedCornerRadius);
                    // Rounds the bottom-right corner and ends r in from the right on the bottom
                    // edge; the next line and arc do the same at the bottom-left.
                    path.ArcTo(new SKPoint(rect.Right, rect.Height), new SKPoint(rect.Right - roundedCornerRadius, rect.Height), roundedCornerRadius);
                    path.LineTo(rect.Left + roundedCornerRadius, rect.Height);
                    path.ArcTo(new SKPoint(rect.Left, rect.Height), new SKPoint(rect.Left, rect.Height - roundedCornerRadius), roundedCornerRadius);
                    path.LineTo(rect.Left, rect.Top);
                    path.Close();
                    canvas.DrawPath(path, paint);
                }
            }
        }

        /// <summary>
        /// Builds the popup in code; Resource looks in the local MoneyConverter dictionary first,
        /// then application resources, which must hold the other keys.
        /// </summary>
        private void InitializeComponent()
        {
            InvoicesDetailPopupRoot = this;
            Resources = new ResourceDictionary
            {
                { "MoneyConverter", new MoneyConverter() }
            };

            T Resource<T>(string key)
            {
                if (Resources.TryGetValue(key, out var value))
                    return (T)value;
                return (T)Application.Current.Resources[key];
            }

            FormattedString MoneyText(string amountPath, object converterParameter = null)
            {
                var amountSpan = new Span();
                amountSpan.SetBinding(Span.TextProperty, new Binding(amountPath, converter: Resource<IValueConverter>("MoneyConverter"), converterParameter: converterParameter));
                var currencySpan = new Span();
                currencySpan.SetBinding(Span.TextProperty, new Binding("Currency"));
                return new FormattedString { Spans = { amountSpan, new Span { Text = " " }, currencySpan } };
            }

            // Header
            var headerCanvas = new SKCanvasView();
            headerCanvas.PaintSurface += OnCanvasViewPaintSurface;

            var invoiceIcon = new SvgView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            invoiceIcon.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
            invoiceIcon.SetValue(SvgView.ImageProperty, "InvoicePopupIcon.svg");
            invoiceIcon.SetValue(SvgView.ImageColorProperty, Color.White);
            invoiceIcon.SetValue(SvgView.SvgHeightProperty, 31);
            invoiceIcon.SetValue(SvgView.SvgWidthProperty, 24);

            var iconCircle = new StackLayout
            {
                Margin = new Thickness(0, 3, 0, 0),
                BackgroundColor = Resource<Color>("PrimaryColor"),
                HeightRequest = 60,
                WidthRequest = 60,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { invoiceIcon }
            };
            iconCircle.SetValue(RoundCornersEffect.CornerRadiusProperty, 30);

            var iconFrame = new StackLayout
            {
                Margin = new Thickness(0, -33, 0, 0),
                BackgroundColor = Color.White,
                HeightRequest = 66,
                WidthRequest = 66,
                HorizontalOptions = LayoutOptions.Center,
                Children = { iconCircle }
            };
            iconFrame.SetValue(RoundCornersEffect.CornerRadiusProperty, 33);

            var typeNameSpan = new Span();
            typeNameSpan.SetBinding(Span.TextProperty, new Binding("InvoiceTypeName"));
            var titleLabel = new Label16Bold
            {
                HorizontalOptions = LayoutOptions.Center,
                FormattedText = new FormattedString
                {
                    Spans = { typeNameSpan, new Span { Text = " " }, new Span { Text = AppResources.ViewDetail } }
                }
            };

            var documentDateLabel = new Label12();
            documentDateLabel.SetBinding(Label.TextProperty, new Binding("DocumentDate", converter: Resource<IValueConverter>("DateConverter"), converterParameter: DateFormatType.DateNumber));
            var documentDateStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                Spacing = 7,
                Children =
                {
                    new Label10Bold
                    {
                        LineBreakMode = LineBreakMode.TailTruncation,
                        Text = AppResources.DATE,
                        TextColor = Resource<Color>("DarkGray")
                    },
                    documentDateLabel
                }
            };

            var dueDateLabel = new Label12 { HorizontalOptions = LayoutOptions.End };
            dueDateLabel.SetBinding(Label.TextProperty, new Binding("DueDate", converter: Resource<IValueConverter>("DateConverter"), converterParameter: DateFormatType.DateNumber));
            dueDateLabel.SetBinding(Label.TextColorProperty, new Binding("DateColor"));
            var dueDateStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Spacing = 7,
                Children =
                {
                    new Label10Bold
                    {
                        HorizontalOptions = LayoutOptions.End,
                        Text = AppResources.PAYMENTDUEDATE,
                        TextColor = Resource<Color>("DarkGray")
                    },
                    dueDateLabel
                }
            };
            dueDateStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsReceivable", converter: Resource<IValueConverter>("BoolToReverseConverter")));

            var headerStack = new StackLayout
            {
                Padding = new Thickness(30, 35, 30, 5),
                Spacing = 10,
                Children =
                {
                    titleLabel,
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { documentDateStack, dueDateStack }
                    },
                    new CustomDashLine { Margin = new Thickness(0, 0, 0, 2.5) }
                }
            };

            var closeIcon = new SvgView
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                ImageColor = Resource<Color>("DarkGray")
            };
            closeIcon.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
            closeIcon.SetValue(SvgView.ImageProperty, "Close.svg");
            closeIcon.SetValue(SvgView.SvgHeightProperty, 10);
            closeIcon.SetValue(SvgView.SvgWidthProperty, 10);

            var closeArea = new Grid
            {
                Padding = new Thickness(20),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Children = { closeIcon }
            };
            closeArea.GestureRecognizers.Add(new TapGestureRecognizer { Command = DialogManager.CloseActionPopupCommand });

            var headerGrid = new Grid
            {
                Children = { iconFrame, headerStack, closeArea }
            };
            headerGrid.GestureRecognizers.Add(new TapGestureRecognizer());

            // Content
            var contentCanvas = new SKCanvasView();
            Grid.SetRow(contentCanvas, 1);
            contentCanvas.PaintSurface += OnCanvasViewPaintSurfaceContent;

            var categoryLabel = new Label12();
            categoryLabel.SetBinding(Label.TextProperty, new Binding("CategoryName"));

            var documentNoLabel = new Label12 { HorizontalOptions = LayoutOptions.End };
            documentNoLabel.SetBinding(Label.TextProperty, new Binding("DocumentNo") { TargetNullValue = "-" });

            var descriptionLabel = new Label12();
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description") { TargetNullValue = "-" });

            var compensationDaySpan = new Span();
            compensationDaySpan.SetBinding(Span.TextProperty, new Binding("CompensationDayCount"));

            var compensationStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Label10Bold
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        Text = AppResources.TotalCost,
                        VerticalOptions = LayoutOptions.Center,
                        FormattedText = new FormattedString
                        {
                            Spans =
                            {
                                new Span { Text = AppResources.DelayedPaymentD },
                                compensationDaySpan,
                                new Span { Text = AppResources.DAY }
                            }
                        }
                    },
                    new Label12
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        FormattedText = MoneyText("CompensationDebt")
                    }
                }
            };
            compensationStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasCompensation"));

            var paidStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Label10Bold
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        Text = AppResources.Paid,
                        VerticalOptions = LayoutOptions.Center
                    },
                    new Label12
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        FormattedText = MoneyText("PaidAmount", MoneyFormatType.OnlyPlus)
                    }
                }
            };
            paidStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPartialPaidInvoice"));

            var totalStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Label10Bold
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        Text = AppResources.TOTAL,
                        VerticalOptions = LayoutOptions.Center
                    },
                    new Label12
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        FormattedText = MoneyText("NetAmount")
                    }
                }
            };
            totalStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasCompensation"));

            var payButton = new IconableButton
            {
                BorderColor = Resource<Color>("PrimaryColor"),
                FillColor = Resource<Color>("PrimaryColor"),
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White
            };
            payButton.SetBinding(IconableButton.CommandProperty, new Binding("PaymentCommand"));
            payButton.SetBinding(IconableButton.CommandParameterProperty, new Binding("."));
            payButton.SetValue(IconableButton.IconSourceProperty, "Wallet.svg");
            payButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPaymentButtonVisible"));
            payButton.SetValue(IconableButton.TextProperty, AppResources.Pay);

            var receiptButton = new IconableButton
            {
                BorderColor = Resource<Color>("PrimaryColor"),
                FillColor = Color.White,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Resource<Color>("PrimaryColor")
            };
            receiptButton.SetBinding(IconableButton.CommandProperty, new Binding("InvoicePreviewCommand"));
            receiptButton.SetBinding(IconableButton.CommandParameterProperty, new Binding("."));
            receiptButton.SetValue(IconableButton.IconSourceProperty, "Search.svg");
            receiptButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPdfPreview"));
            receiptButton.SetValue(IconableButton.TextProperty, AppResources.ViewReceipt);

            var contentStack = new StackLayout
            {
                Padding = new Thickness(30, 10, 30, 20),
                Spacing = 10,
                Children =
                {
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Spacing = 7,
                                Children =
                                {
                                    new Label10Bold
                                    {
                                        Text = AppResources.CATEGORY,
                                        TextColor = Resource<Color>("DarkGray")
                                    },
                                    categoryLabel
                                }
                            },
                            new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.EndAndExpand,
                                Spacing = 7,
                                Children =
                                {
                                    new Label10Bold
                                    {
                                        HorizontalOptions = LayoutOptions.End,
                                        Text = AppResources.DocumentNumber,
                                        TextColor = Resource<Color>("DarkGray")
                                    },
                                    documentNoLabel
                                }
                            }
                        }
                    },
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        Spacing = 7,
                        Children =
                        {
                            new Label10Bold
                            {
                                Text = AppResources.Description,
                                TextColor = Resource<Color>("DarkGray")
                            },
                            descriptionLabel
                        }
                    },
                    new CustomDashLine(),
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            new Label10Bold
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Text = AppResources.TotalCost,
                                VerticalOptions = LayoutOptions.Center
                            },
                            new Label12
                            {
                                HorizontalOptions = LayoutOptions.EndAndExpand,
                                VerticalOptions = LayoutOptions.Center,
                                FormattedText = MoneyText("Amount")
                            }
                        }
                    },
                    compensationStack,
                    paidStack,
                    totalStack,
                    payButton,
                    receiptButton
                }
            };
            Grid.SetRow(contentStack, 1);
            contentStack.GestureRecognizers.Add(new TapGestureRecognizer());

            var rootGrid = new Grid
            {
                Margin = Device.Idiom == TargetIdiom.Phone ? new Thickness(20, 0, 20, -25)
                    : Device.Idiom == TargetIdiom.Tablet ? new Thickness(120, 0)
                    : new Thickness(0),
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                Children = { headerCanvas, headerGrid, contentCanvas, contentStack }
            };

            Content = rootGrid;
        }
    }
}

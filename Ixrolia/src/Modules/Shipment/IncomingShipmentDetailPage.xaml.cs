/*
 * Shows one incoming shipment's details as a scrolling list of labelled rows bound to the view
 * model's IncomingShipment, whose values fill in once the load finishes.
 */
using Autofac;
using Ixrolia.Converters;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Shipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncomingShipmentDetailPage : BaseViewPage
    {
        private IncomingShipmentDetailPage IncomingShipmentDetailPageRoot;

        public IncomingShipmentDetailPage(string shipmentId)
        {
            // The shipment id reaches the view model's constructor as a typed string parameter.
            InitViewModel<IncomingShipmentDetailViewModel>(new TypedParameter(typeof(string), shipmentId));
            InitializeComponent();
        }

        /// <summary>
        /// Builds the page in code; the local Resources dictionary, set before any lookups, must
        /// hold StringEmptyToDashConverter or text bindings fail.
        /// </summary>
        private void InitializeComponent()
        {
            object FindResource(string key)
            {
                if (Resources != null && Resources.TryGetValue(key, out var value))
                    return value;
                return Application.Current.Resources[key];
            }

            Binding DateBinding(string path, DateFormatType format) =>
                new Binding(path, converter: (IValueConverter)FindResource("DateConverter"), converterParameter: format);

            Binding TextBinding(string path) =>
                new Binding(path, converter: (IValueConverter)FindResource("StringEmptyToDashConverter"));

            Label14 CreateTitleLabel(string text) => new Label14
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = text,
                TextColor = (Color)FindResource("DarkGray"),
                VerticalOptions = LayoutOptions.Center
            };

            Label14Bold CreateValueLabel(LayoutOptions horizontalOptions, BindingBase textBinding, bool wordWrap = false)
            {
                var label = new Label14Bold { HorizontalOptions = horizontalOptions };
                if (wordWrap)
                    label.LineBreakMode = LineBreakMode.WordWrap;
                label.SetBinding(Label.TextProperty, textBinding);
                label.VerticalOptions = LayoutOptions.Center;
                return label;
            }

            BoxView CreateSeparator() => new BoxView
            {
                BackgroundColor = (Color)FindResource("SeparatorColor"),
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };

            StackLayout CreateRow(StackOrientation orientation, LayoutOptions horizontalOptions, string title, View value) => new StackLayout
            {
                Margin = new Thickness(20, 15),
                HorizontalOptions = horizontalOptions,
                Orientation = orientation,
                VerticalOptions = LayoutOptions.Center,
                Children = { CreateTitleLabel(title), value }
            };

            StackLayout CreateDetailRow(string title, View value)
            {
                var row = CreateRow(StackOrientation.Horizontal, LayoutOptions.Fill, title, value);
                row.Spacing = 7;
                return row;
            }

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("IncomingShipmentDetailPageRoot", this);
            if (StyleId == null)
                StyleId = "IncomingShipmentDetailPageRoot";
            IncomingShipmentDetailPageRoot = this;

            Resources = new ResourceDictionary
            {
                { "StringEmptyToDashConverter", new StringEmptyToDashConverter() }
            };
            Title = AppResources.IncomingShipmentDetail;
            BackgroundColor = (Color)FindResource("LightGray");

            var statusIcon = new SvgView
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            statusIcon.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
            statusIcon.SetBinding(SvgView.ImageProperty, "IncomingShipment.StatusIcon");
            statusIcon.SetBinding(SvgView.ImageColorProperty, "IncomingShipment.StatusColor");
            statusIcon.SetValue(SvgView.SvgHeightProperty, 14);
            statusIcon.SetValue(SvgView.SvgWidthProperty, 14);

            var statusText = new Label14Bold();
            statusText.SetBinding(Label.TextProperty, "IncomingShipment.StatusText");
            statusText.SetBinding(Label.TextColorProperty, "IncomingShipment.StatusColor");

            var statusLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 5,
                VerticalOptions = LayoutOptions.Center,
                Children = { statusIcon, statusText }
            };

            var detailsLayout = new StackLayout
            {
                Margin = new Thickness(0, 10),
                BackgroundColor = Color.White,
                Spacing = 0
            };

            detailsLayout.Children.Add(CreateDetailRow(AppResources.DateTime,
                CreateValueLabel(LayoutOptions.EndAndExpand, DateBinding("IncomingShipment.CreateDate", DateFormatType.CommaTime))));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateDetailRow(AppResources.Recipient,
                CreateValueLabel(LayoutOptions.EndAndExpand, TextBinding("IncomingShipment.ReceiverName"))));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateDetailRow(AppResources.Status, statusLayout));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateDetailRow(AppResources.ShipmentMethod,
                CreateValueLabel(LayoutOptions.EndAndExpand, TextBinding("IncomingShipment.TypeName"))));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateDetailRow(AppResources.ShipmentCompany,
                CreateValueLabel(LayoutOptions.EndAndExpand, TextBinding("IncomingShipment.CompanyName"))));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateDetailRow(AppResources.Sender,
                CreateValueLabel(LayoutOptions.EndAndExpand, TextBinding("IncomingShipment.SenderName"))));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateDetailRow(AppResources.SenderPhoneNumber,
                CreateValueLabel(LayoutOptions.EndAndExpand, TextBinding("IncomingShipment.SenderPhoneNumber"))));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateRow(StackOrientation.Vertical, LayoutOptions.Start, AppResources.Session,
                CreateValueLabel(LayoutOptions.Start, TextBinding("IncomingShipment.SenderAddress"), true)));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateDetailRow(AppResources.DeliveryDate,
                CreateValueLabel(LayoutOptions.EndAndExpand, DateBinding("IncomingShipment.RecipientDate", DateFormatType.Time))));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateRow(StackOrientation.Horizontal, LayoutOptions.FillAndExpand, AppResources.DeliveredTo,
                CreateValueLabel(LayoutOptions.EndAndExpand, TextBinding("IncomingShipment.RecipientName"), true)));
            detailsLayout.Children.Add(CreateSeparator());
            detailsLayout.Children.Add(CreateRow(StackOrientation.Vertical, LayoutOptions.Start, AppResources.Note,
                CreateValueLabel(LayoutOptions.Start, TextBinding("IncomingShipment.ManagerDescription"), true)));

            Content = new ScrollView { Content = detailsLayout };
        }
    }
}

/*
 * Builds a list cell that shows one advertisement as a card: a picture or placeholder, price with
 * an ad badge, title, description, a status line and a creation date. The constructor builds the
 * whole view tree once and keeps the changing views in fields. OnBindingContextChanged then clears
 * those fields and refills them from the bound SiteBoardDto, so the same cell can be rebound to a
 * different item.
 */
using FFImageLoading.Forms;
using Ixrolia.Converters;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.SiteBoard.Models;
using Xamarin.Forms;

namespace Ixrolia.Modules.Ad {

    public class AdItemCell : ViewCell {
        /// <summary>
        /// One converter per cell, created once and reused for every price it formats.
        /// </summary>
        private readonly MoneyConverter moneyConverter;

        /// <summary>
        /// The fields are the views whose content depends on the bound item; they are kept so
        /// rebinding only changes values instead of rebuilding the tree.
        /// </summary>
        private readonly SvgView imageNotFoundSvg;
        private readonly CachedImage image;
        private readonly Label14 priceLabel;
        private readonly Label14Bold titleLabel;
        private readonly Label14 descriptionLabel;
        private readonly SvgView statusIcon;
        private readonly Label14 statusLabel;
        private readonly Label14 createDateLabel;

        public AdItemCell () {
            moneyConverter = new MoneyConverter();

            // Five auto-height rows: picture, price with badge, title, description, status with
            // date. The star column takes the remaining width and the auto column fits the badge
            // and the date.
            var layout = new Grid {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = 10,
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Auto },
                }
            };

            // Placeholder for items without a picture, sized to the same 190 height as the image
            // frame so the card keeps its height either way.
            imageNotFoundSvg = new SvgView {
                FitType = FitType.HorizontalFill,
                Image = "SiteBoardListNoImage.svg",
                IsDefaultColor = true,
                Margin = new Thickness (0, 0, 0, 5),
                SvgHeight = 190,
                SvgWidth = 190
            };

            image = new CachedImage { Aspect = Aspect.AspectFill, HeightRequest = 190, VerticalOptions = LayoutOptions.Center };

            // Clipping to bounds with a corner radius cuts the AspectFill image to rounded corners
            // instead of letting it overflow the frame.
            var imageFrame = new Frame {
                Padding = 0,
                HasShadow = false,
                CornerRadius = 3,
                Margin = new Thickness (0, 10, 0, 10),
                HeightRequest = 190,
                IsClippedToBounds = true,
                BackgroundColor = Color.Transparent,
                Content = image
            };

            priceLabel = new Label14 {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = IxroliaColors.PrimaryColor,
                Margin = new Thickness (10, 0, 10, 5),
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 2
            };
            // The badge's icon, label and colours are fixed here and never bound, so every card
            // shows the same badge.
            var adIconStatusSvgView = new SvgView {
                FitType = FitType.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Image = "AdIconCard.svg",
                ImageColor = Color.White,
                SvgHeight = 16,
                Margin = 5,
                SvgWidth = 16,
                VerticalOptions = LayoutOptions.Center
            };
            var adIconStatusLabel = new Label14 {
                Text = AppResources.Ad,
                Margin = new Thickness (10, 0, 5, 0),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Center
            };
            var adIconStackLayout = new StackLayout {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Spacing = 0,
                Orientation = StackOrientation.Horizontal,
                Children = {
                    adIconStatusLabel,
                    adIconStatusSvgView
                },
            };
            var adIconStatusFrame = new Frame {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                BackgroundColor = IxroliaColors.AdBackgroundColor,
                CornerRadius = 5,
                HasShadow = false,
                Margin = new Thickness (10, 0, 0, 5),
                Padding = 0,
                Content = adIconStackLayout,
            };

            titleLabel = new Label14Bold {
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 2,
                Margin = new Thickness (10, 0, 20, 5)
            };

            descriptionLabel = new Label14 {
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 2,
                Margin = new Thickness (10, 0, 20, 5)
            };

            var statusStackLayout = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness (10, 0, 20, 5),
            };
            statusIcon = new SvgView {
                FitType = FitType.Horizontal,
                SvgHeight = 16,
                SvgWidth = 16,
                VerticalOptions = LayoutOptions.Center
            };
            statusLabel = new Label14 { VerticalOptions = LayoutOptions.Center };
            statusStackLayout.Children.Add (statusIcon);
            statusStackLayout.Children.Add (statusLabel);

            createDateLabel = new Label14 {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = IxroliaColors.LightTextColor,
                Margin = new Thickness (10, 0, 10, 5)
            };

            // The placeholder and the image frame share row 0 across both columns; the binding
            // makes only one of them visible. Four-number adds give left, right, top and bottom
            // bounds; two-number adds place a view in a single column and row.
            layout.Children.Add (imageNotFoundSvg, 0, 2, 0, 1);
            layout.Children.Add (imageFrame, 0, 2, 0, 1);
            layout.Children.Add (priceLabel, 0, 1);
            layout.Children.Add (adIconStatusFrame, 1, 1);
            layout.Children.Add (titleLabel, 0, 2, 2, 3);
            layout.Children.Add (descriptionLabel, 0, 2, 3, 4);
            layout.Children.Add (statusStackLayout, 0, 4);
            layout.Children.Add (createDateLabel, 1, 4);

            // The outer frame's bottom margin of 10 puts the gap between consecutive cards.
            View = new MaterialFrame { Margin = new Thickness (0, 0, 0, 10), Content = layout };

        }

        /// <summary>
        /// Clears the bound views first, so a cell rebound to an item without a picture or with a
        /// missing value does not keep the previous item's content.
        /// </summary>
        protected override void OnBindingContextChanged () {
            imageNotFoundSvg.IsVisible = false;
            image.IsVisible = false;
            image.Source = null;
            priceLabel.Text = null;
            titleLabel.Text = null;
            descriptionLabel.Text = null;
            statusIcon.Image = null;
            statusLabel.Text = null;
            createDateLabel.Text = null;
            if (BindingContext is SiteBoardDto viewModels) {
                // Exactly one of placeholder and image is shown, chosen by whether the item has an
                // Image.
                imageNotFoundSvg.IsVisible = viewModels.Image == null;
                image.IsVisible = viewModels.Image != null;
                if (viewModels.Image != null) image.Source = viewModels.Image.Url;
                // Free items show the localized free text. Otherwise the text is the converter's
                // string, a space, then the currency. If the converter returns null, the
                // null-conditional yields null and the text is just a space followed by the
                // currency.
                priceLabel.Text = viewModels.IsFree ? AppResources.Free : moneyConverter.Convert (viewModels.Price, typeof (string), null, null)?.ToString () + " " + viewModels.Currency;
                titleLabel.Text = viewModels.Title;
                descriptionLabel.Text = viewModels.Description;
                statusIcon.Image = viewModels.AdStatus.Icon ();
                statusIcon.ImageColor = viewModels.AdStatus.Color ();
                statusLabel.Text = viewModels.AdStatus.Name ();
                // Reads the colour back from the icon, so this must run after the icon colour is
                // set; the label text then matches the icon.
                statusLabel.TextColor = statusIcon.ImageColor;
                // Day and month are zero-padded to two digits and the year has four digits,
                // separated by dots.
                createDateLabel.Text = viewModels.Date.ToString ("dd.MM.yyyy");
            } else {
                // Any binding context other than a SiteBoardDto leaves the cell in its cleared
                // state.
                return;
            }
            base.OnBindingContextChanged ();
        }
    }
}

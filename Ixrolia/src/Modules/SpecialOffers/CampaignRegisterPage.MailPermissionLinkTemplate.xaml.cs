/*
 * Builds a grid holding an underlined, word-wrapped label whose tap runs
 * ShowMailPermissionPopupCommand from the inherited binding context. The label colour is looked up
 * by key, first in the parent chain and then in application resources.
 */
using Ixrolia.Globalization;
using Ixrolia.Core.View;
using Ixrolia.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SpecialOffers
{
    public partial class CampaignRegisterPage : BaseViewPage
    {
		private sealed partial class lf
		{
			internal object LoadDataTemplate()
			{
				var grid = new Grid();

				var tapGesture = new TapGestureRecognizer();
				// Only a path is given, so the command resolves against whatever binding context
				// the grid inherits.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(CampaignRegisterPageViewModel.ShowMailPermissionPopupCommand));
				grid.GestureRecognizers.Add(tapGesture);

				var label = new CustomControls.Label14
				{
					LineBreakMode = LineBreakMode.WordWrap,
					Text = AppResources.AcceptCommercialMessages,
					TextColor = (Color)FindResource("VelledorBlueColor"),
					TextDecorations = TextDecorations.Underline,
					VerticalOptions = LayoutOptions.Center
				};
				grid.Children.Add(label);

				return grid;
			}

			private object FindResource(string key)
			{
				if (parentValues != null)
				{
					foreach (var parent in parentValues)
					{
						// A VisualElement contributes its own Resources, a bare ResourceDictionary
						// is used directly, and any other parent is skipped. The first match in
						// iteration order wins.
						var resources = (parent as VisualElement)?.Resources ?? parent as ResourceDictionary;
						if (resources != null && resources.TryGetValue(key, out var value))
							return value;
					}
				}

				// Application resources are only a fallback, checked after every parent has
				// missed.
				if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
					return appValue;

				return null;
			}
		}
	}
}

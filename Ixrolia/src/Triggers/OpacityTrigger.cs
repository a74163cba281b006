using Ixrolia.DependencyServices;
using Xamarin.Forms;

namespace Ixrolia.Triggers
{
    public enum OpacityAction
    {
        Show,
        Collapse
    }

    /// <summary>
    /// Fades a view in (Show) or out (Collapse); with UseTranslation a shown view also moves into
    /// place and a collapsed one moves off the screen, so it takes no taps.
    /// </summary>
    public class OpacityTrigger : TriggerAction<VisualElement>
    {
        public OpacityAction Action { get; set; }

        public bool UseTranslation { get; set; }

        protected override async void Invoke(VisualElement sender)
        {
            var animationsEnabled = DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true;

            if (Action == OpacityAction.Show)
            {
                if (UseTranslation)
                    sender.TranslationY = 0;

                if (animationsEnabled)
                    await sender.FadeTo(1, 250);
                else
                    sender.Opacity = 1;
            }
            else
            {
                if (animationsEnabled)
                    await sender.FadeTo(0, 250);
                else
                    sender.Opacity = 0;

                if (UseTranslation)
                    sender.TranslationY = App.DeviceHeight;
            }
        }
    }
}

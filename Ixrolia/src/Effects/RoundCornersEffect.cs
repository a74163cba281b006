/*
 * Lets XAML switch a platform corner-rounding effect on or off through one attached CornerRadius
 * value. A positive radius adds one RoundCornersEffect to the view unless one is already present.
 * Zero removes the first one found. Negative values leave Effects unchanged.
 */
using System.Linq;
using Xamarin.Forms;

namespace Ixrolia.Effects
{
    public class RoundCornersEffect : RoutingEffect
    {
        /// <summary>
        /// Platform projects resolve the effect by this resolution-group and export name.
        /// </summary>
        public RoundCornersEffect() : base("Ixrolia.RoundCornersEffect")
        {
        }

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached(
                "CornerRadius",
                typeof(int),
                typeof(RoundCornersEffect),
                0,
                propertyChanged: OnCornerRadiusChanged);

        public static int GetCornerRadius(BindableObject view) => (int)view.GetValue(CornerRadiusProperty);

        public static void SetCornerRadius(BindableObject view, int value) => view.SetValue(CornerRadiusProperty, value);

        static void OnCornerRadiusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only Views have an Effects collection, so other bindables are ignored.
            if (bindable is not View view)
                return;

            var cornerRadius = (int)newValue;
            var effect = view.Effects.OfType<RoundCornersEffect>().FirstOrDefault();

            if (cornerRadius > 0 && effect == null)
                view.Effects.Add(new RoundCornersEffect());

            if (cornerRadius == 0 && effect != null)
                view.Effects.Remove(effect);
        }
    }
}

/*
 * Routing effect that resolves to the platform effect registered as "Ixrolia.NoShiftEffect".
 */
using Xamarin.Forms;

namespace Ixrolia.Effects
{
    public class NoShiftEffect : RoutingEffect
    {
        public NoShiftEffect() : base("Ixrolia.NoShiftEffect") { }
    }
}

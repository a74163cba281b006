// Namespaces the controls import that hold nothing yet (RepeaterView: Constants; IconableDatePicker,
// IconableEditor: Controls; RoundedPicker: Core.Utility; ICameraManager: Common).
namespace Ixrolia.Constants
{
}

namespace Ixrolia.Controls
{
}

namespace Ixrolia.Core.Utility
{
}

namespace Ixrolia.Common
{
}

namespace Ixrolia.Controllers
{
}

namespace Ixrolia.CustomControls.ContentViewClasses
{
}

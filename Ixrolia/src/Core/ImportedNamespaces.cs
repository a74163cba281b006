// Namespaces the controls import that hold nothing yet (RepeaterView: Constants; IconableDatePicker,
// IconableEditor: Controls; RoundedPicker: Core.Utility; ChooseControl: Controllers,
// CustomControls.ContentViewClasses).
namespace Ixrolia.Constants
{
}

namespace Ixrolia.Controls
{
}

namespace Ixrolia.Core.Utility
{
}

namespace Ixrolia.Controllers
{
}

namespace Ixrolia.CustomControls.ContentViewClasses
{
}

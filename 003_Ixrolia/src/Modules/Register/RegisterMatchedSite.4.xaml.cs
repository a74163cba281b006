using Ixrolia.Core.View;
using Ixrolia.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSite : BaseViewPage
    {

    }
}

namespace Ixrolia.Modules.DeveloperOptions
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Xaml.XamlFilePath("Modules/DeveloperOptions/DeveloperOptionsPage.xaml")]
    public partial class DeveloperOptionsPage : Ixrolia.Core.View.BaseViewPage
    {
    }
}

using Microsoft.AspNetCore.SignalR.Client;

using Ixrolia.API;
using Ixrolia.Button;
using Ixrolia.Caching;
using Ixrolia.Core;
using Ixrolia.Core.Appearance;
using Ixrolia.Core.Notify;
using Ixrolia.Core.Stream;
using Ixrolia.Core.Storage;
using Ixrolia.Core.View;
using Ixrolia.Invoke;
using Ixrolia.Modules.Admin.API;
using Ixrolia.Modules.Survey.Models;
using Ixrolia.Shared.Ext;
using Ixrolia.Styles;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Survey
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyResultPage : BaseViewPage
    {
    }
}

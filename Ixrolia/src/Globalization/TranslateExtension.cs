using System;
using Autofac;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Globalization
{
    /// <summary>
    /// {localization:Translate Key}: the text of that key, as AppResources reads it.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension<string>
    {
        public string Text { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider) => IOC.AppContainer.Instance.Resolve<ILocalizationResourceManager>().GetString(Text);

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}

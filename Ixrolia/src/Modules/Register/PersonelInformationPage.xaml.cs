/*
 * Registration page code-behind: built from a credential and a verify code, it passes both by name
 * to its view model, then loads the compiled XAML layout.
 */
using System;
using Autofac;
using Ixrolia.Core;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;
using Ixrolia.Globalization;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class PersonelInformationPage : BaseViewPage
    {
        public PersonelInformationPage()
        {
            throw new Exception("This constructor method does not support in this page. Please use the other constructor method which have parameter.");
        }

        public PersonelInformationPage(string credential, string verifyCode)
        {
            // Autofac matches each NamedParameter to a view model constructor parameter by name,
            // so these strings must match those parameter names.
            InitViewModel<PersonelInformationPageViewModel>(new NamedParameter("credential", credential), new NamedParameter("verifyCode", verifyCode));

            InitializeComponent();
        }
    }
}

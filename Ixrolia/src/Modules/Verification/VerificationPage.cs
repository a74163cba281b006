/*
 * Builds the code entry page in code instead of XAML: a label naming where the code was sent, a
 * numeric entry bound to the view model's validatable VerificationCode, and a Continue button
 * bound to VerifyCommand. The view model is created first, with the request and the return page
 * type matched to its constructor by type, so the bindings made afterwards resolve against it.
 */
using System;
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.Verification.Models;
using Xamarin.Forms;

namespace Ixrolia.Modules.Verification
{
    /// <summary>
    /// The code entry of a verification: the code sent to the credential, and Continue.
    /// </summary>
    public class VerificationPage : BaseViewPage
    {
        public VerificationPage(VerificationCodeRequestDto request, Type returnPageType)
        {
            InitViewModel<VerificationPageViewModel>(new TypedParameter(typeof(VerificationCodeRequestDto), request), new TypedParameter(typeof(Type), returnPageType));
            Title = AppResources.Verification;

            var sentTo = new Label14 { Margin = new Thickness(0, 0, 0, 20) };
            // The credential is quoted before the localised sentence: a Credential of 5551234
            // shows "5551234" followed by that text.
            sentTo.SetBinding(Label.TextProperty, new Binding(nameof(VerificationPageViewModel.Credential), stringFormat: "\"{0}\" " + AppResources.EnterVerificationCodeSent));

            // Input is capped at six characters; the view model itself only checks that the code
            // is not empty.
            var code = new IconableEntry { KeyboardType = Keyboard.Numeric, MaxCharacterLimit = 6, PlaceHolderText = AppResources.VerificationCode, PlaceHolderVerticalOptions = LayoutOptions.Center };
            code.SetBinding(IconableEntry.ValidatableObjectProperty, nameof(VerificationPageViewModel.VerificationCode));

            var verify = new IconableButton { Text = AppResources.Continue, TextColor = Color.White, HeightRequest = 40 };
            verify.SetBinding(IconableButton.CommandProperty, nameof(VerificationPageViewModel.VerifyCommand));

            Content = new StackLayout { Padding = new Thickness(20), Children = { sentTo, code, verify } };
        }
    }
}

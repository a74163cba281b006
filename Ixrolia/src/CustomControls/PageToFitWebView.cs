/*
 * Extends WebView with a bindable Uri string and a LoadingFinished event. The event is raised only
 * through InvokeCompleted, which passes null event args.
 */
using System;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class PageToFitWebView : WebView
    {
        #region public properties

        public string Uri
        {
            get => (string)GetValue(UriProperty);
            set => SetValue(UriProperty, value);
        }

        #endregion

        #region Events

        public event EventHandler LoadingFinished;

        public void InvokeCompleted()
        {
            LoadingFinished?.Invoke(this, null);
        }

        #endregion

        #region Bindable properties declarations

        /// <summary>
        /// Defaults to null and has no change handler, so setting Uri does not by itself change
        /// what this WebView loads.
        /// </summary>
        public static readonly BindableProperty UriProperty =
            BindableProperty.Create(
                nameof(Uri),
                typeof(string),
                typeof(PageToFitWebView),
                null);

        #endregion
    }
}

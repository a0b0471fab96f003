/*
 * Shows a web view whose title, source and visibility are bound to HomePageViewModel. Links on the
 * sample-draws.example site load inside the view, and the view model's navigating flag stays set
 * until navigation ends. Other links and PDF links are cancelled and opened through
 * BrowserService. Alerts sent by UtilitiesService are shown as dialogs.
 */
using BELVODOR.Forms.Models;
using BELVODOR.Forms.Services;
using BELVODOR.Forms.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BELVODOR.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        HomePageViewModel vm;
        public HomePage()
        {
            InitializeComponent();
            vm = new HomePageViewModel();
            BindingContext = vm;

            this.SetBinding(ContentPage.TitleProperty, "Title");

            // Both this binding and the XAML IsVisible binding target the same property; the
            // code-set binding replaces the XAML one, so the web view shows only while connected
            // and not loading.
            webView.SetBinding(WebView.SourceProperty, "UrlWebViewSource");
            webView.SetBinding(WebView.IsVisibleProperty, "WebViewIsVisible");


            MessagingCenter.Subscribe<UtilitiesService, Alert>(this, "Alert", async (sender, alert) =>
            {
                // An alert missing its title, message or cancel text is dropped without notice.
                if (alert != null && !string.IsNullOrEmpty(alert.Title) && !string.IsNullOrEmpty(alert.Message) && !string.IsNullOrEmpty(alert.Cancel))
                {
                    await DisplayAlert(alert.Title, alert.Message, alert.Cancel);
                }
            });

            webView.Opacity = 0;
            // FadeTo is not awaited, so the constructor returns while the ten-second fade-in runs.
            webView.FadeTo(1, 10000);
        }

        private async void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            var url = e.Url;
            // Both tests are substring matches, so a PDF hosted on the site itself also goes to
            // the browser.
            if (!url.Contains("sample-draws.example") || url.Contains(".pdf"))
            {
                e.Cancel = true;
                // A URL that is not absolute is still cancelled but opens nothing.
                if (Uri.TryCreate(e.Url, UriKind.Absolute, out var uri))
                {
                    await BrowserService.OpenBrowser(uri);
                }
            }
            else
            {
                vm.WebViewIsNavigating = true;
            }
        }


        private void WebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            // The flag is cleared whatever the navigation's result.
            vm.WebViewIsNavigating = false;
        }

    }
}

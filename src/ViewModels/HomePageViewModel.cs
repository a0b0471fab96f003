/*
 * Holds the home address, a not-connected message and the web view state for binding. It listens
 * for an "IsConnected" bool sent with an Application sender. When that value flips, it rebuilds
 * UrlWebViewSource so a bound web view gets a new source, and then it updates IsConnected.
 * WebViewIsVisible is derived from connectivity and navigation, so the setters of both raise its
 * change notice.
 */
using System.ComponentModel;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace BELVODOR.Forms.ViewModels
{
    public class HomePageViewModel : INotifyPropertyChanged
    {
        private string title;
        private string notConnectedMessage;
        private string url;
        private bool isConnected;
        private bool webViewIsNavigating;
        private UrlWebViewSource urlWebViewSource;

        /// <summary>
        /// UrlWebViewSource is built from Url only here and in the handler below. A later change to
        /// Url reaches the web view only when the next connectivity flip rebuilds the source.
        /// </summary>
        public HomePageViewModel()
        {
            Title = "Home";
            Url = "https://www.sample-draws.example/";
            NotConnectedMessage = "No Internet Connection Available!";
            UrlWebViewSource = new UrlWebViewSource { Url = Url };

            // The sender type must be Application; a message sent with any other sender type is
            // not delivered to this handler.
            MessagingCenter.Subscribe<Application, bool>(this, "IsConnected", (sender, isConnected) =>
            {
                // A new instance is needed because the UrlWebViewSource setter notifies only when
                // the reference changes. For example, false to true rebuilds the source, while a
                // repeated true does nothing.
                if (IsConnected != isConnected)
                {
                    UrlWebViewSource = new UrlWebViewSource { Url = Url };
                }

                // This is set after the source, so the new source is already in place when
                // WebViewIsVisible is announced.
                IsConnected = isConnected;
            });
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter raises PropertyChanged with a literal name, so renaming a property means
        /// updating its string too.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                if (title != value)
                {
                    title = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Title"));
                }
            }
        }

        public string Url
        {
            get
            {
                return url;
            }

            set
            {
                if (url != value)
                {
                    url = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Url"));
                }
            }
        }

        public bool IsConnected
        {
            get
            {
                return isConnected;
            }

            set
            {
                if (isConnected != value)
                {
                    isConnected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsConnected"));
                    // WebViewIsVisible has no setter, so each input it depends on must announce it
                    // when that input changes.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("WebViewIsVisible"));
                }
            }
        }

        public UrlWebViewSource UrlWebViewSource
        {
            get
            {
                return urlWebViewSource;
            }

            set
            {
                if (urlWebViewSource != value)
                {
                    urlWebViewSource = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("UrlWebViewSource"));
                }
            }
        }

        public string NotConnectedMessage
        {
            get
            {
                return notConnectedMessage;
            }

            set
            {
                if (notConnectedMessage != value)
                {
                    notConnectedMessage = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NotConnectedMessage"));
                }
            }
        }

        public bool WebViewIsNavigating
        {
            get
            {
                return webViewIsNavigating;
            }

            set
            {
                if (webViewIsNavigating != value)
                {
                    webViewIsNavigating = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("WebViewIsNavigating"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("WebViewIsVisible"));
                }
            }
        }

        /// <summary>
        /// For example, connected and not navigating gives true; being offline, or connected while
        /// WebViewIsNavigating is true, gives false.
        /// </summary>
        public bool WebViewIsVisible => IsConnected && !WebViewIsNavigating;
    }
}

// Stand-in for the phone: the Xamarin.Forms platform in a terminal. It shows the current page as
// text and takes typed taps: a tab's title, "date yyyy-MM-dd", "link URL", "offline", "online".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ConsolePhone
{
    public class Phone : IPlatformServices, ISystemResourcesProvider
    {
        private readonly MainLoop mainLoop = new MainLoop();
        // Each web view the phone has drawn, with the page it holds.
        private readonly Dictionary<WebView, string> webViews = new Dictionary<WebView, string>();
        private Page shown;

        public Phone()
        {
            SynchronizationContext.SetSynchronizationContext(mainLoop);
            Device.PlatformServices = this;
            Ticker.SetDefault(null);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);

            // The app's assemblies are loaded at start, as Xamarin.Android does, so that XAML and
            // DependencyService find the types they hold.
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                try
                {
                    Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (BadImageFormatException)
                {
                }
            }

            // One phone a process: a new phone takes over the alerts.
            MessagingCenter.Unsubscribe<Page, AlertArguments>(typeof(Phone), "Xamarin.SendAlert");
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Phone), "Xamarin.SendAlert", ShowAlert);
        }

        // The shown tab's page is made when it is first shown, as a Shell renderer makes it.
        private Page CurrentPage => shown is Shell shell
            ? ((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent()
            : shown;

        /// <summary>
        /// Shows the application's main page, then sends it start, as a platform head does.
        /// </summary>
        public void LoadApplication(Application application)
        {
            Show(application.MainPage);
            application.SendStart();
            mainLoop.RunUntilIdle();
        }

        public void Show(Page page)
        {
            shown = page;
            Draw();
            page.SendAppearing();
            mainLoop.RunUntilIdle();
        }

        /// <summary>
        /// Does what one typed command says, then gives the screen as it stands once the work the
        /// command started has ended.
        /// </summary>
        public string Execute(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, 2);
            var argument = words.Length > 1 ? words[1] : string.Empty;
            var shell = shown as Shell;
            var tab = shell?.CurrentItem.Items.FirstOrDefault(item => item.Title == command);
            var datePicker = Find<DatePicker>(CurrentPage);
            var webView = Find<WebView>(CurrentPage);

            if (command == "offline" || command == "online")
            {
                Connectivity.SetNetworkAccess(command == "online" ? NetworkAccess.Internet : NetworkAccess.None);
            }
            else if (tab != null)
            {
                shell.CurrentItem.CurrentItem = tab;
            }
            else if (words[0] == "date" && datePicker != null
                && DateTime.TryParseExact(argument, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            {
                datePicker.Date = date;
            }
            else if (words[0] == "link" && webView != null)
            {
                Load(webView, argument);
            }
            else
            {
                Console.WriteLine($"unknown command: {command}");
            }

            mainLoop.RunUntilIdle();
            Draw();
            mainLoop.RunUntilIdle();
            return Screen();
        }

        public string Screen()
        {
            var screen = new StringBuilder();
            if (shown is Shell shell)
            {
                var tabs = shell.CurrentItem.Items.Select(tab => tab == shell.CurrentItem.CurrentItem ? $"[{tab.Title}]" : tab.Title);
                screen.AppendLine(string.Join("  ", tabs));
            }
            Draw(CurrentPage, screen);
            return screen.ToString();
        }

        // Readies what is shown, as renderers do: the page takes its alerts, and each new web view
        // loads its source and every source set after.
        private void Draw()
        {
            shown.IsPlatformEnabled = true;
            CurrentPage.IsPlatformEnabled = true;
            foreach (var webView in Descendants(CurrentPage).OfType<WebView>().Where(view => !webViews.ContainsKey(view)))
            {
                webViews[webView] = null;
                webView.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == WebView.SourceProperty.PropertyName)
                    {
                        Load(webView, (webView.Source as UrlWebViewSource)?.Url);
                    }
                };
                Load(webView, (webView.Source as UrlWebViewSource)?.Url);
            }
        }

        private void Load(WebView webView, string url)
        {
            if (url == null)
            {
                return;
            }
            var controller = (IWebViewController)webView;
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, webView.Source, url);
            controller.SendNavigating(navigating);
            if (!navigating.Cancel)
            {
                // The page arrives after Navigating has returned, as on a phone.
                mainLoop.Post(_ =>
                {
                    webViews[webView] = url;
                    controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, webView.Source, url, WebNavigationResult.Success));
                }, null);
            }
        }

        private void Draw(Element element, StringBuilder screen)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            switch (element)
            {
                case Label label when !string.IsNullOrEmpty(label.Text):
                    screen.AppendLine(label.Text);
                    break;
                case DatePicker datePicker:
                    screen.AppendLine($"date: {datePicker.Date:yyyy-MM-dd}");
                    break;
                case WebView webView:
                    screen.AppendLine($"web view: {webViews[webView]}");
                    break;
                case ActivityIndicator indicator when indicator.IsRunning:
                    screen.AppendLine("loading...");
                    break;
                case CollectionView list when list.IsGrouped:
                    DrawGroups(list.ItemsSource, list.GroupHeaderTemplate, list.ItemTemplate, screen);
                    break;
                case ListView list when list.IsGroupingEnabled:
                    DrawGroups(list.ItemsSource, list.GroupHeaderTemplate, list.ItemTemplate, screen);
                    break;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                Draw(child, screen);
            }
        }

        private void DrawGroups(IEnumerable groups, DataTemplate header, DataTemplate item, StringBuilder screen)
        {
            foreach (IEnumerable group in groups ?? Array.Empty<object>())
            {
                screen.AppendLine(Line(header, group));
                foreach (var result in group)
                {
                    screen.AppendLine("  " + Line(item, result));
                }
            }
        }

        // One templated row on one line: a cell's text and detail, or a view's visible labels.
        private string Line(DataTemplate template, object context)
        {
            var content = (BindableObject)template.CreateContent();
            content.BindingContext = context;
            if (content is TextCell cell)
            {
                return string.Join(" ", new[] { cell.Text, cell.Detail }.Where(text => !string.IsNullOrEmpty(text)));
            }
            var lines = new StringBuilder();
            Draw((Element)content, lines);
            return string.Join(" ", lines.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        private void ShowAlert(Page page, AlertArguments alert)
        {
            Console.WriteLine($"alert: {alert.Title}: {alert.Message} [{alert.Cancel}]");
            // Every alert ends at once with false, as if its cancel button were tapped; on an
            // Android device the result waits for the user to tap a button.
            alert.SetResult(false);
        }

        private static T Find<T>(Element element) => Descendants(element).OfType<T>().FirstOrDefault();

        private static IEnumerable<Element> Descendants(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

        // IPlatformServices

        public bool IsInvokeRequired => SynchronizationContext.Current != mainLoop;

        /// <summary>
        /// Always Light here, whereas Xamarin.Forms on Android follows the system's dark theme
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => mainLoop.Post(_ => action(), null);

        public Ticker CreateTicker() => new PhoneTicker(mainLoop);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Caption: return 12;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                case NamedSize.Header: return 96;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// Every native size is zero here, whereas an Android renderer measures its native view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        /// <summary>
        /// Throws here, whereas Device.StartTimer on Android calls the callback after each interval
        /// until it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// Throws here, so Device.OpenUri fails, whereas on Android it hands the URI to another
        /// app.
        /// </summary>
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        // ISystemResourcesProvider

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}

/*
 * Tests the app end to end on the console phone, as Program starts it, with each test class
 * instance writing its own database file and capturing everything printed. Each test types
 * commands into the phone and checks either the returned screen text or the printed lines from the
 * analytics, alert and browser stubs. The constructor and Dispose set up and put back the shared
 * console and network state, so tests can run in sequence without leaking into each other.
 */
using System;
using System.IO;
using BELVODOR.Forms.Models;
using BELVODOR.Forms.Services;
using BELVODOR.Forms.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms' state is global (Application.Current, DependencyService, MessagingCenter).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BELVODOR.Forms.Tests
{
    /// <summary>
    /// Each test starts the app as Program does, on the phone stand-in, over a database it writes.
    /// </summary>
    public class AppTests : IDisposable
    {
        /// <summary>
        /// Only 2026-12-12 holds results, so any other date shows the "Not available" rows; only
        /// the Zodiac entries carry signs. The single-quoted JSON is accepted by Newtonsoft's
        /// parser.
        /// </summary>
        private const string Database = @"{
          'lotterydrawresultconfig': {
            'lotterydrawresultwnb': { 'longName': 'Draw B', 'shortName': 'WNB' },
            'lotterydrawresultwnc': { 'longName': 'Draw C', 'shortName': 'WNC' },
            'lotterydrawresultzodiac': { 'longName': 'Zodiac Draw', 'shortName': 'Zodiac' }
          },
          'lotterydrawresultwnb': { '2026-12-12': [ { 'number': '1111' }, { 'number': '2222' }, { 'number': '3333' } ] },
          'lotterydrawresultwnc': { '2026-12-12': [ { 'number': '4444' }, { 'number': '5555' }, { 'number': '6666' } ] },
          'lotterydrawresultzodiac': { '2026-12-12': [ { 'number': '7777', 'sign': 'Leo' }, { 'number': '8888', 'sign': 'Aries' }, { 'number': '9999', 'sign': 'Virgo' } ] }
        }";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own file, which Dispose
        /// deletes.
        /// </summary>
        private readonly string database = Path.GetTempFileName();
        private readonly StringWriter printed = new StringWriter();
        /// <summary>
        /// Kept so Dispose can hand the console back after printed has captured the test's output.
        /// </summary>
        private readonly TextWriter console = Console.Out;

        public AppTests()
        {
            File.WriteAllText(database, Database);
            Console.SetOut(printed);
            // Connectivity is static and outlives a test, so a test that went offline would
            // otherwise start the next one offline.
            Connectivity.SetNetworkAccess(NetworkAccess.Internet);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            File.Delete(database);
        }

        [Fact]
        public void ResultsTabShowsTheDrawsOfAPickedDate()
        {
            var phone = Phone.Program.Start(database);
            // The Results tab is selected first so that its date picker is on the current page for
            // the date command.
            phone.Execute("Results");

            var screen = phone.Execute("date 2026-12-12");
            Assert.Contains("Draw B\n  1 Prize 1111\n  2 Prize 2222\n  3 Prize 3333\n", screen);
            Assert.Contains("Draw C\n  1 Prize 4444\n", screen);
            Assert.Contains("Zodiac Draw\n  1 Prize 7777 Leo\n  2 Prize 8888 Aries\n  3 Prize 9999 Virgo\n", screen);

            screen = phone.Execute("date 2026-12-13");
            // A date with nothing stored gives three "Not available" placeholder rows for each
            // draw, and no number from the stored date is left on screen.
            Assert.Contains("Draw B\n  1 Prize Not available\n  2 Prize Not available\n  3 Prize Not available\nDraw C\n", screen);
            Assert.DoesNotContain("1111", screen);
        }

        [Fact]
        public void TabsShownAndDatesPickedAreTracked()
        {
            var phone = Phone.Program.Start(database);
            phone.Execute("Results");
            phone.Execute("date 2026-12-12");
            phone.Execute("Home");

            Assert.Contains("analytics: screen Home (HomePage)", printed.ToString());
            Assert.Contains("analytics: screen Results (NewResultsPage)", printed.ToString());
            // The expected text is built with ToShortDateString as well, so the assertion holds
            // under any machine culture.
            Assert.Contains($"analytics: result_date_change result_date={new DateTime(2026, 12, 12).ToShortDateString()}", printed.ToString());
        }

        [Fact]
        public void ResultsPageFillsItsListForAPickedDate()
        {
            var phone = Phone.Program.Start(database);
            // The page is shown on its own, without the Shell, so the screen has no tab line and
            // the grouped list draws header rows as "long name short name".
            phone.Show(new ResultsPage());

            var screen = phone.Execute("date 2026-12-12");
            Assert.Contains("Draw B WNB\n  1111\n  2222\n  3333\n", screen);
            Assert.Contains("Zodiac Draw Zodiac\n  7777\n", screen);
        }

        [Fact]
        public void OfflineAtStartAlertsAndShowsTheLabelUntilOnline()
        {
            // Set before Start, so the app starts offline and raises its alert during start.
            Connectivity.SetNetworkAccess(NetworkAccess.None);
            var phone = Phone.Program.Start(database);

            Assert.Contains("alert: No Internet Connection!: An internet connection is required. Please check phone settings [OK]", printed.ToString());
            Assert.Equal("[Home]  Results\nNo Internet Connection Available!\n", phone.Screen());

            // Going online raises ConnectivityChanged; the label is replaced by the web view,
            // which loads its start page.
            Assert.Equal("[Home]  Results\nweb view: https://www.sample-draws.example/\n", phone.Execute("online"));
        }

        [Fact]
        public void LinksLeavingTheSiteOpenInTheBrowser()
        {
            var phone = Phone.Program.Start(database);

            // The web view still holds the start page, so the navigation was cancelled and the
            // link went to the browser stub instead.
            Assert.Contains("web view: https://www.sample-draws.example/\n", phone.Execute("link https://other.example/x"));
            Assert.Contains("browser opens https://other.example/x", printed.ToString());
            // A PDF on the site's own host also goes to the browser.
            phone.Execute("link https://www.sample-draws.example/a.pdf");
            Assert.Contains("browser opens https://www.sample-draws.example/a.pdf", printed.ToString());

            // A page on the site loads inside the web view and is never sent to the browser.
            Assert.Contains("web view: https://www.sample-draws.example/results\n", phone.Execute("link https://www.sample-draws.example/results"));
            Assert.DoesNotContain("browser opens https://www.sample-draws.example/results", printed.ToString());
        }

        [Fact]
        public void HomePageDropsAnAlertMissingItsTexts()
        {
            Phone.Program.Start(database);
            // Start has already loaded the app, so the service registered by the app's code is
            // found here.
            var alerts = DependencyService.Get<IUtilitiesService>();

            // An empty title, a null message or an empty cancel text each stop the alert, so
            // nothing is printed for these three.
            alerts.ShowAlert(new Alert("", "message", "OK"));
            alerts.ShowAlert(new Alert("title", null, "OK"));
            alerts.ShowAlert(new Alert("title", "message", ""));
            Assert.DoesNotContain("alert:", printed.ToString());

            alerts.ShowAlert(new Alert("title", "message", "OK"));
            Assert.Contains("alert: title: message [OK]", printed.ToString());
        }
    }
}

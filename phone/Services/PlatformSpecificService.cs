/*
 * Implements the app's platform service for this program, which Program.Start hands to
 * DependencyService with a database and an analytics object. Draw results are read from the
 * database, screen and event tracking are passed straight to analytics, and the FCM token comes
 * from Preferences. For a date, the results method reads the config node once, then reads each
 * draw's node for that date, one after another, and builds one group per draw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;
using BELVODOR.Forms.Models;
using BELVODOR.Forms.Services;
using Firebase.Analytics;
using Firebase.Database;
using Xamarin.Essentials;

namespace BELVODOR.Forms.Phone.Services
{
    public class PlatformSpecificService : IPlatformSpecificService
    {
        private readonly FirebaseDatabase database;
        private readonly FirebaseAnalytics analytics;

        public PlatformSpecificService(FirebaseDatabase database, FirebaseAnalytics analytics)
        {
            this.database = database;
            this.analytics = analytics;
        }

        public string GetCurrentFCMToken()
        {
            // The default is null, so null comes back when no token is stored under the key.
            return Preferences.Get(Constants.FirebaseInstanceToken, null, Constants.FireBaseSharedPreferencesFilename);
        }

        /// <summary>
        /// One group a draw, in the order WNB, WNC, Zodiac, named from the config node; a draw with
        /// nothing stored for the date holds its three prizes as "Not available".
        /// </summary>
        public async Task<ObservableCollection<GroupedResult>> GetResultsBasedOnDateAsync(DateTime resultDateTime)
        {
            // Invariant culture and a fixed pattern keep the key the same on any device culture;
            // for 12 December 2026 the path read below is node + "/2026-12-12".
            var date = resultDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            var groupedResults = new ObservableCollection<GroupedResult>();
            // Read once for all three draws; if the config node is absent this is null, and the ?.
            // chain below leaves both names null instead of throwing.
            var configs = await database.GetValueAsync(Constants.LotteryDrawResultConfigNode);
            foreach (var node in new[] { Constants.LotteryDrawResultWNBNode, Constants.LotteryDrawResultWNCNode, Constants.LotteryDrawResultZodiacNode })
            {
                var config = configs?[node];
                // Awaited one at a time, so the groups keep the WNB, WNC, Zodiac order whatever
                // order the reads would finish in.
                var prizes = await database.GetValueAsync(node + "/" + date);
                var group = new GroupedResult { LongName = (string)config?["longName"], ShortName = (string)config?["shortName"] };
                // Null means nothing is stored for that draw on that date.
                if (prizes == null)
                {
                    for (int rank = 1; rank <= 3; rank++)
                    {
                        group.Add(new Result("Not available", rank));
                    }
                }
                else
                {
                    // First prize first.
                    foreach (var prize in prizes)
                    {
                        var sign = (string)prize["sign"];
                        // Rank comes from position: the first stored prize gets 1. A stored list
                        // of more than three prizes gives ranks 4 and up, and an empty list gives
                        // a group with no rows.
                        var rank = group.Count + 1;
                        // With no "sign" key the indexer gives null, so a WNB entry { number: 1111
                        // } becomes Result("1111", 1) and a Zodiac entry { number: 7777, sign: Leo
                        // } becomes Result("7777", "Leo", 1).
                        group.Add(sign == null ? new Result((string)prize["number"], rank) : new Result((string)prize["number"], sign, rank));
                    }
                }
                // A group is added for every draw, even when its config names are missing.
                groupedResults.Add(group);
            }
            return groupedResults;
        }

        public void TrackScreen(string screenName, string screenClassOverride)
        {
            analytics.SetCurrentScreen(screenName, screenClassOverride);
        }

        public void LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            analytics.LogEvent(eventName, parameters);
        }
    }
}

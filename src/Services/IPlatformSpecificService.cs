/*
 * Declares platform-dependent operations: reading the current FCM token, loading results for a
 * date, and recording screen views and named events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using BELVODOR.Forms.Models;

namespace BELVODOR.Forms.Services
{
    public interface IPlatformSpecificService
    {
        string GetCurrentFCMToken();

        /// <summary>
        /// Completes asynchronously with the date's results grouped as GroupedResult items.
        /// </summary>
        Task<ObservableCollection<GroupedResult>> GetResultsBasedOnDateAsync(DateTime resultDateTime);

        void TrackScreen(string screenName, string screenClassOverride);
        /// <summary>
        /// Event parameters are string key-value pairs.
        /// </summary>
        void LogEvent(string eventName, Dictionary<string, string> parameters);
    }
}

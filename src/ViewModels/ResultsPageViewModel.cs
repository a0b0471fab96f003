/*
 * Picking a date in ResultDateTime logs a result_date_change event and starts a fetch through the
 * platform service. A reply for the still-picked date becomes GroupedResults, which also refreshes
 * a List copy in GroupedResultsList. IsRefreshing is raised when a fetch starts and lowered when
 * its reply returns. MinDate, MaxDate and Results are plain notifying properties.
 */
using BELVODOR.Forms.Models;
using BELVODOR.Forms.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BELVODOR.Forms.ViewModels
{
    public class ResultsPageViewModel : INotifyPropertyChanged
    {
        private string title;
        private DateTime resultDateTime;
        private DateTime minDate;
        private DateTime maxDate;
        private ObservableCollection<GroupedResult> groupedResults;
        private List<GroupedResult> groupedResultsList;
        private ObservableCollection<Result> results;
        private bool isRefreshing;

        /// <summary>
        /// Constructing does not fetch. resultDateTime starts at DateTime.MinValue, so the first
        /// assignment of any other date triggers the first fetch.
        /// </summary>
        public ResultsPageViewModel()
        {
            Title = "Results";
        }

        private async Task GetGroupedResultsAsync(DateTime dateTime)
        {
            // The async lambda in the setter runs synchronously up to its first await, so
            // IsRefreshing is already true when the ResultDateTime setter returns.
            IsRefreshing = true;
            var reply = await DependencyService.Get<IPlatformSpecificService>().GetResultsBasedOnDateAsync(dateTime);
            // A reply for a date no longer picked is dropped, so it cannot overwrite a later one.
            if (dateTime == ResultDateTime)
            {
                GroupedResults = reply;
            }
            // This flag is cleared whether the reply was applied or dropped.
            IsRefreshing = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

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

        public DateTime ResultDateTime
        {
            get
            {
                return resultDateTime;
            }

            set
            {
                // Assigning the same date again does nothing: no notice, no logged event and no
                // refetch.
                if (resultDateTime != value)
                {
                    resultDateTime = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ResultDateTime"));

                    // ToShortDateString follows the current culture, so the format of the logged
                    // date depends on the device settings.
                    var analyticsDate = new Dictionary<string, string>
                {
                        { "result_date", resultDateTime.ToShortDateString() }
                };
                    DependencyService.Get<IPlatformSpecificService>().LogEvent("result_date_change", analyticsDate);

                    // Runs the fetch without awaiting it from inside the setter; rapid date
                    // changes can overlap, and only the reply for the picked date is shown.
                    new Command(async () =>
                    await GetGroupedResultsAsync(ResultDateTime)
                    ).Execute(null);
                }
            }
        }

        public ObservableCollection<GroupedResult> GroupedResults
        {
            get
            {
                return groupedResults;
            }

            set
            {
                if (groupedResults != value)
                {
                    groupedResults = value;
                    // The collection must be non-null because the list is built from it. The list
                    // is a snapshot, so a later Add or Remove on GroupedResults does not reach
                    // GroupedResultsList.
                    GroupedResultsList = groupedResults.ToList();
                    // This notice comes after the GroupedResultsList notice, so bindings to the
                    // list already see the new groups.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("GroupedResults"));
                }
            }
        }

        public List<GroupedResult> GroupedResultsList
        {
            get
            {
                return groupedResultsList;
            }

            set
            {
                // Comparison is by reference, and ToList always returns a new list, so each
                // GroupedResults assignment counts as a change here.
                if (groupedResultsList != value)
                {
                    groupedResultsList = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("GroupedResultsList"));
                }
            }
        }

        public ObservableCollection<Result> Results
        {
            get
            {
                return results;
            }

            set
            {
                if (results != value)
                {
                    results = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Results"));
                }
            }
        }

        public bool IsRefreshing
        {
            get
            {
                return isRefreshing;
            }

            set
            {
                if (isRefreshing != value)
                {
                    isRefreshing = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsRefreshing"));
                }
            }
        }

        /// <summary>
        /// Nothing in this class clamps ResultDateTime to MinDate or MaxDate; these values are only
        /// stored and announced.
        /// </summary>
        public DateTime MinDate
        {
            get
            {
                return minDate;
            }

            set
            {
                if (minDate != value)
                {
                    minDate = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MinDate"));
                }
            }
        }

        public DateTime MaxDate
        {
            get
            {
                return maxDate;
            }

            set
            {
                if (maxDate != value)
                {
                    maxDate = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MaxDate"));
                }
            }
        }
    }
}

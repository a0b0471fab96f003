// Stand-in for Firebase Analytics: each screen and each event is printed as it is logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Firebase.Analytics
{
    public class FirebaseAnalytics
    {
        public void SetCurrentScreen(string screenName, string screenClass)
        {
            Console.WriteLine($"analytics: screen {screenName} ({screenClass})");
        }

        public void LogEvent(string name, IDictionary<string, string> parameters)
        {
            Console.WriteLine($"analytics: {name} " + string.Join(", ", parameters.Select(p => $"{p.Key}={p.Value}")));
        }
    }
}

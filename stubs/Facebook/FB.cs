// Stand-in for the Facebook SDK's analytics call: the event is written to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public static class FB
    {
        public static void LogAppEvent(string logEvent, Dictionary<string, object> parameters = null)
        {
            IEnumerable<string> values = (parameters ?? new Dictionary<string, object>()).Select(p => " " + p.Key + "=" + p.Value);
            Console.WriteLine("FB event: " + logEvent + string.Concat(values));
        }
    }
}

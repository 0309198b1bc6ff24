// Stand-in for the maker's DALRONORAnalytics library: collects analytics messages and writes them
// as JSON into the forwarder folder, from which the maker's forwarder would send them on.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;

namespace DALRONORAnalytics
{
    public class LanreLixBaseMessage
    {
        public string logtype;
        public string actiontype;
        public string subtype;
        public object data;
    }

    public class LanreLixAnalytics
    {
        private readonly List<LanreLixBaseMessage> entries = new List<LanreLixBaseMessage>();

        public void AddEntry(LanreLixBaseMessage message)
        {
            entries.Add(message);
        }

        /// <summary>
        /// Writes the collected entries to the trace output.
        /// </summary>
        public void Dump()
        {
            foreach (LanreLixBaseMessage entry in entries)
                Trace.WriteLine(JsonConvert.SerializeObject(entry), "Analytics");
        }

        /// <summary>
        /// Writes the collected entries as one JSON file into the forwarder folder and clears them.
        /// </summary>
        public void SendAnalyticsInfo(string forwarderPath)
        {
            if (entries.Count == 0)
                return;

            Directory.CreateDirectory(forwarderPath);
            string file = Path.Combine(forwarderPath, string.Format("analytics_{0:yyyyMMddHHmmssfff}_{1:N}.json", DateTime.UtcNow, Guid.NewGuid()));
            File.WriteAllText(file, JsonConvert.SerializeObject(entries, Formatting.Indented));
            entries.Clear();
        }
    }
}

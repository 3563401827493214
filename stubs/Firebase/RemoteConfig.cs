// Stand-in for the Firebase Remote Config SDK and its server (not reachable here): the values a
// console would serve are read from remote_config.json in Application.persistentDataPath, e.g.
// {"use_shop": false, "interstitial_frequency": 3}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.RemoteConfig
{
    public struct ConfigValue
    {
        readonly string text;
        internal ConfigValue(string text) { this.text = text; }
        public bool BooleanValue => text == "true" || text == "1";
        public long LongValue => long.Parse(text);
    }

    public static class FirebaseRemoteConfig
    {
        static Dictionary<string, string> defaults = new Dictionary<string, string>(),
            fetched = new Dictionary<string, string>(), active = new Dictionary<string, string>();

        public static void SetDefaults(IDictionary<string, object> values)
        {
            defaults = new Dictionary<string, string>();
            foreach (var pair in values) defaults[pair.Key] = Convert.ToString(pair.Value).ToLowerInvariant();
        }

        public static Task FetchAsync()
        {
            fetched = new Dictionary<string, string>();
            string file = Path.Combine(Application.persistentDataPath, "remote_config.json");
            if (File.Exists(file))
                foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
                    fetched[pair.Key] = pair.Value.ValueKind == JsonValueKind.String ? pair.Value.GetString() : pair.Value.GetRawText();
            // The file is read before this returns, so the task is already complete; the real
            // FetchAsync goes over the network and completes later.
            return Task.CompletedTask;
        }

        public static bool ActivateFetched()
        {
            // This gives true on every call; the real ActivateFetched returns false when there is
            // nothing new to activate.
            active = fetched;
            return true;
        }

        public static ConfigValue GetValue(string key) =>
            new ConfigValue(active.TryGetValue(key, out string v) || defaults.TryGetValue(key, out v) ? v : "");
    }
}

// Stand-in for the Firebase Analytics SDK (an analytics service, not rebuilt here): each event is
// logged as one line with its parameters.
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string name;
        internal readonly object value;

        public Parameter(string parameterName, long parameterValue) { name = parameterName; value = parameterValue; }
        public Parameter(string parameterName, string parameterValue) { name = parameterName; value = parameterValue; }
    }

    public static class FirebaseAnalytics
    {
        public const string EventAppOpen = "app_open";
        public const string EventEarnVirtualCurrency = "earn_virtual_currency";
        public const string EventLevelEnd = "level_end";
        public const string EventLevelStart = "level_start";
        public const string EventLevelUp = "level_up";
        public const string EventSpendVirtualCurrency = "spend_virtual_currency";
        public const string EventUnlockAchievement = "unlock_achievement";
        public const string ParameterAchievementId = "achievement_id";
        public const string ParameterItemName = "item_name";
        public const string ParameterLevel = "level";
        public const string ParameterLevelName = "level_name";
        public const string ParameterScore = "score";
        public const string ParameterSuccess = "success";
        public const string ParameterValue = "value";
        public const string ParameterVirtualCurrencyName = "virtual_currency_name";

        public static void LogEvent(string name, string parameterName, long parameterValue) =>
            LogEvent(name, new Parameter(parameterName, parameterValue));

        public static void LogEvent(string name, string parameterName, string parameterValue) =>
            LogEvent(name, new Parameter(parameterName, parameterValue));

        /// <summary>
        /// Nothing leaves the process here, unlike the real SDK, which uploads each event to
        /// Firebase Analytics instead of writing it to the Unity log.
        /// </summary>
        public static void LogEvent(string name, params Parameter[] parameters) =>
            Debug.Log("Analytics: " + name + string.Concat(parameters.Select(p => " " + p.name + "=" + p.value)));
    }
}

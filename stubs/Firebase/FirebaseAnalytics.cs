// Stand-in for Firebase Analytics (namespace Firebase.Analytics): FirebaseAnalytics and Parameter, each call printing what Analytics would record.
using System;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string name;
        internal readonly object value;

        public Parameter(string parameterName, string parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }

        public Parameter(string parameterName, double parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }

        internal string Describe()
        {
            return name + "=" + Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public static class FirebaseAnalytics
    {
        public const string EventLogin = "login";
        public const string EventPostScore = "post_score";
        public const string EventJoinGroup = "join_group";
        public const string EventLevelUp = "level_up";
        public const string ParameterScore = "score";
        public const string ParameterGroupId = "group_id";
        public const string ParameterLevel = "level";
        public const string ParameterCharacter = "character";
        public const string UserPropertySignUpMethod = "sign_up_method";

        private static readonly object instanceIdLock = new object();
        private static string instanceId;

        public static void SetAnalyticsCollectionEnabled(bool enabled)
        {
            Debug.Log("[Firebase] SetAnalyticsCollectionEnabled " + (enabled ? "true" : "false"));
        }

        public static void SetUserProperty(string name, string property)
        {
            Debug.Log("[Firebase] SetUserProperty " + name + "=" + property);
        }

        public static void SetUserId(string userId)
        {
            Debug.Log("[Firebase] SetUserId " + userId);
        }

        public static void SetMinimumSessionDuration(TimeSpan timeSpan)
        {
            Debug.Log("[Firebase] SetMinimumSessionDuration " + timeSpan.ToString("c", CultureInfo.InvariantCulture));
        }

        public static void SetSessionTimeoutDuration(TimeSpan timeSpan)
        {
            Debug.Log("[Firebase] SetSessionTimeoutDuration " + timeSpan.ToString("c", CultureInfo.InvariantCulture));
        }

        public static void LogEvent(string name)
        {
            Debug.Log("[Firebase] LogEvent " + name);
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, long parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, double parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        /// <summary>
        /// Unlike Firebase, which checks event and parameter names and drops an event whose name is
        /// invalid or reserved, this stub prints any name, and it skips null parameters.
        /// </summary>
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            StringBuilder line = new StringBuilder("[Firebase] LogEvent ");
            line.Append(name);
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i] == null)
                        continue;
                    line.Append(' ');
                    line.Append(parameters[i].Describe());
                }
            }
            Debug.Log(line.ToString());
        }

        /// <summary>
        /// Clears the recorded data; the next instance id asked for is a new one.
        /// </summary>
        public static void ResetAnalyticsData()
        {
            lock (instanceIdLock)
            {
                instanceId = null;
            }
            Debug.Log("[Firebase] ResetAnalyticsData");
        }

        /// <summary>
        /// The app instance id, made at the first call and kept until ResetAnalyticsData.
        /// </summary>
        public static Task<string> GetAnalyticsInstanceIdAsync()
        {
            string id;
            lock (instanceIdLock)
            {
                if (instanceId == null)
                    instanceId = Guid.NewGuid().ToString("N");
                id = instanceId;
            }
            Debug.Log("[Firebase] GetAnalyticsInstanceId " + id);
            return Task.FromResult(id);
        }
    }
}

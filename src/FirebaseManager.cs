/*
 * Sets up Firebase Analytics and logs events through it. init reads the device identifier and then
 * asks Firebase to check its dependencies. Only when they report Available does initializeFirebase
 * enable collection, set the user ID and session limits, and log a login event. The Analytics...
 * methods log fixed sample events, postEvent logs one event with one string parameter, and
 * DisplayAnalyticsInstanceId returns the analytics instance ID as a task.
 */
using System.Threading.Tasks;
using Firebase.Analytics;
using Firebase;
using UnityEngine;

public class FirebaseManager
{
    private static FirebaseManager _manager = null;

    private string USER_ID;

    public static FirebaseManager Manager
    {
        get
        {
            if (_manager == null)
            {
                _manager = new FirebaseManager();
            }
            return _manager;
        }
    }

    public void init()
    {
        // This is read before the async check, so the continuation that calls initializeFirebase
        // finds it already set.
        USER_ID = SystemInfo.deviceUniqueIdentifier;
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
       {
           // task.Result is read inside the continuation, where the dependency check has already
           // finished.
           var dependencyStatus = task.Result;
           if (dependencyStatus == Firebase.DependencyStatus.Available)
           {
                initializeFirebase();
           }
           else
           {
               Debug.LogError(System.String.Format(
                 "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                // Firebase Unity SDK is not safe to use here.
            }
       });
    }

    private void initializeFirebase()
    {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        FirebaseAnalytics.SetUserProperty(
            FirebaseAnalytics.UserPropertySignUpMethod,
            "Google");

        // Set the user ID.
        FirebaseAnalytics.SetUserId(USER_ID);

        // Set default session duration values.
        FirebaseAnalytics.SetMinimumSessionDuration(new System.TimeSpan(0, 0, 10));
        // Sessions shorter than the 10 seconds above are not counted, and a session ends after 30
        // minutes without activity.
        FirebaseAnalytics.SetSessionTimeoutDuration(new System.TimeSpan(0, 30, 0));

        AnalyticsLogin();
    }

    public void AnalyticsLogin()
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
    }

    public void AnalyticsProgress()
    {
        FirebaseAnalytics.LogEvent(
          "progress",
          "percent",
          0.9f);
    }

    public void AnalyticsScore()
    {
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventPostScore,
          FirebaseAnalytics.ParameterScore,
          42);
    }

    public void AnalyticsGroupJoin()
    {
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventJoinGroup,
          FirebaseAnalytics.ParameterGroupId,
          "spoon_welders");
    }

    public void AnalyticsLevelUp()
    {
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventLevelUp,
            new Parameter(FirebaseAnalytics.ParameterLevel, 5),
            new Parameter(FirebaseAnalytics.ParameterCharacter, "mrspoon"),
            new Parameter("hit_accuracy", 3.14f));
    }

    public void postEvent(string category, string action, string label)
    {
        // category becomes the event name and action the parameter name whose value is label. For
        // example, postEvent("menu", "button", "play") logs event menu with button = play.
        FirebaseAnalytics.LogEvent(category, action, label);
    }

    public void ResetAnalyticsData()
    {
        FirebaseAnalytics.ResetAnalyticsData();
    }

    public Task<string> DisplayAnalyticsInstanceId()
    {
        // The continuation returns the task it was given, and Unwrap turns the resulting
        // Task<Task<string>> back into Task<string>. That passes the instance ID, a fault or a
        // cancellation straight through to the caller.
        return FirebaseAnalytics.GetAnalyticsInstanceIdAsync().ContinueWith(task =>
        {
            if (task.IsCanceled)
            {
            }
            else if (task.IsFaulted)
            {
            }
            else if (task.IsCompleted)
            {
            }
            return task;
        }).Unwrap();

    }


}

/*
 * Names three execution modes for scheduling a notification. Their values run from Inexact = 0 to
 * ExactAndAllowWhileIdle = 2.
 */
namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationExecuteMode
    {
        Inexact,
        Exact,
        ExactAndAllowWhileIdle
    }
}

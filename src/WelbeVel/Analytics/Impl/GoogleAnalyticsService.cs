/*
 * Passes every call of the analytics interface straight to the shared GoogleAnalyticsV4 instance
 * with the same arguments, adding no checks, buffering or state of its own.
 */
using WelbeVel.Analytics.Api;

namespace WelbeVel.Analytics.Impl
{
    public class GoogleAnalyticsService : IAnalyticsService
    {
        /// <summary>
        /// Category, action and label go through in the same order, and value stays a long all the
        /// way down.
        /// </summary>
        public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
        {
            GoogleAnalyticsV4.instance.LogEvent(eventCategory, eventAction, eventLabel, value);
        }

        public void LogException(string exceptionDescription, bool isFatal)
        {
            GoogleAnalyticsV4.instance.LogException(exceptionDescription, isFatal);
        }

        public void LogScreen(string title)
        {
            GoogleAnalyticsV4.instance.LogScreen(title);
        }

        public void LogSocial(string socialNetwork, string socialAction, string socialTarget)
        {
            GoogleAnalyticsV4.instance.LogSocial(socialNetwork, socialAction, socialTarget);
        }

        /// <summary>
        /// This class doesn't track whether a session is open, so callers must pair StartSession
        /// with StopSession themselves.
        /// </summary>
        public void StartSession()
        {
            GoogleAnalyticsV4.instance.StartSession();
        }

        public void StopSession()
        {
            GoogleAnalyticsV4.instance.StopSession();
        }
    }
}

/*
 * Declares the analytics calls the scripts make through WelbeVelManager.Analytics: events,
 * exceptions, screens, social actions and session start and stop.
 */
namespace WelbeVel.Analytics.Api
{
    public interface IAnalyticsService
    {
        void LogEvent(string eventCategory, string eventAction, string eventLabel, long value);

        void LogException(string exceptionDescription, bool isFatal);

        void LogScreen(string title);

        void LogSocial(string socialNetwork, string socialAction, string socialTarget);

        void StartSession();

        void StopSession();
    }
}

// Stand-in for the GameAnalytics SDK: no analytics service is reached; each event writes a line.
using System;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Start,
        Complete,
        Fail
    }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
        {
            Console.WriteLine("Analytics: " + progressionStatus + " " + progression01 + "/" + progression02 + "/" + progression03 + " score " + score);
        }
    }
}

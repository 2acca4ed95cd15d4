/*
 * Checks that GameManager.Instance keeps a setting between reads, and that a progression event
 * first writes its Prog:: line and then hands the same values to GameAnalytics.
 */
using System;
using System.IO;
using GameAnalyticsSDK;
using Xunit;

// The engine stand-in's scene, Time, PlayerPrefs and UIScript.Counter are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
    [Fact]
    public void SettingsAreSharedAndProgressionIsLoggedThenSent()
    {
        GameManager.Instance.selected_Level = 5;
        Assert.Equal(5, GameManager.Instance.selected_Level);

        var log = new StringWriter();
        // Output is captured so both lines and their order can be compared.
        Console.SetOut(log);
        GameManager.LogProgressionEvent(GAProgressionStatus.Complete, "World", "Stage", "Level 7", 200);
        Assert.Equal("Prog:: Complete:Level 7\nAnalytics: Complete World/Stage/Level 7 score 200\n", log.ToString());
    }
}

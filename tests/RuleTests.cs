/*
 * Each test starts from the clean state the Session constructor sets up, then loads a scene by
 * index through Play and types in commands. It then checks PlayerPrefs keys, UI text, or whether
 * named objects are still found. Later Do calls keep working in the scene already loaded, so each
 * test's steps build on one another.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The rules and branches that the jobs rest on, grouped by script.
/// </summary>
public class RuleTests : Session
{
    // UIScript

    [Theory]
    [InlineData(22, "299", 0)]
    [InlineData(44, "149", 500)]
    public void IndexPicksTimeAndReward(int index, string time, int cash)
    {
        // The same hostage event must give index 22 a time of "299" and no cash, and index 44 a
        // time of "149" and 500 cash.
        var ui = Play(index, "event Hostage Method");
        Assert.Equal(time, ui.levelTimeText.text);
        Assert.Equal(cash, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void LockLevelsIsOnlyRaised()
    {
        Play(7, "event Hostage Method");
        // Playing the lower index second must not pull LockLevels down from the value left by
        // index 7.
        Play(5, "event Hostage Method");
        Assert.Equal(4, PlayerPrefs.GetInt("LockLevels"));
    }

    [Fact]
    public void CashCreditWaitsWhileFrozen()
    {
        // Five seconds of waiting while paused credits nothing, but two seconds after resuming
        // gives the 10.
        Play(7, "click GiveCash", "click Btn_Paused", "wait 5");
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        Do("click Btn_Resume", "wait 2");
        Assert.Equal(10, PlayerPrefs.GetInt("Cash"));
    }

    // EnemyAndTankManager

    [Fact]
    public void TankLeftHoldsSuccessWhichThenComesOnce()
    {
        var ui = Play(7, "kill Enemy1", "kill Enemy2", "wait 2");
        // With both enemies dead but the tank alive, the success dialog must stay hidden.
        Assert.False(ui.dia_success.activeSelf);
        Do("kill Tank1", "wait 1", "click BtnOk", "wait 2");
        Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
    }

    // EnemyManagerForGirl

    [Fact]
    public void HostageTellsWhatIsMissing()
    {
        Play(7, "enter Hostage");
        Assert.Equal("Shoot all enemies and pick up the key to release hostage.", Info());
        Do("kill Enemy1", "kill Enemy2", "enter Hostage");
        Assert.Equal("Now Search and Find the key to Rescue the Hostage.", Info());
        Assert.False(Shown("SecurityCam"));
    }

    // KeyPicked

    [Fact]
    public void SecondBriefcaseContactQueuesNothing()
    {
        // Two briefcase contacts must still give only one credit of 200.
        Play(7, "enter Briefcase", "enter Briefcase", "wait 1", "click BtnOk", "wait 2");
        Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
    }

    // StoryUnLocked

    [Fact]
    public void LockHidesWhenEnabledAfterLockLevelsRose()
    {
        Play(2);
        var lockSeven = GameObject.Find("Lock7");
        PlayerPrefs.SetInt("LockLevels", 10);
        // Turning the object off and on makes Unity send it a fresh enable, and at that point it
        // must hide itself because of the raised LockLevels.
        lockSeven.SetActive(false);
        lockSeven.SetActive(true);
        Assert.False(lockSeven.activeSelf);
    }

    // HaveKey

    [Fact]
    public void UntaggedColliderIsNotTaken()
    {
        Play(7, "enter Gate");
        // The untagged Gate collider leaves the key flag false and the Gate in place.
        Assert.False(Object.FindObjectOfType<HaveKey>().key);
        Assert.True(Shown("Gate"));
    }
}

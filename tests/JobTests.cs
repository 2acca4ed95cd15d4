/*
 * Plays levels, the menu and the cut scene through the text commands and checks what the scripts
 * do, one behaviour per test. Time is counted in frames of 1/60 s of scaled time. Each wait covers
 * a rounded number of frames, and each click, kill, enter or event adds one frame of its own.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test for each job of the scripts, played through the start's scenes and commands.
/// </summary>
public class JobTests : Session
{
    [Fact]
    public void LevelStartShowsTheMissionThenPlaysTheMusic()
    {
        var ui = Play(7);
        var music = GameObject.Find("GamePlaySound").GetComponent<AudioSource>();
        Assert.Equal("99", ui.levelTimeText.text);
        Assert.Equal("Its time to find more hostage. and shoot enemies.", Info());
        Assert.Equal(new[] { "Prog:: Start:Current Level is  7" }, Lines("Prog::"));
        Assert.Equal(new[] { "Ad: banner" }, Lines("Ad:"));
        Assert.False(music.isPlaying);
        Do("wait 5");
        Assert.Null(Info());
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void TimeRunningOutFailsTheLevelOnce()
    {
        // 58 seconds is 3480 frames; the failure must not show yet, but must show within three
        // more seconds.
        var ui = Play(8, "wait 58");
        Assert.Equal("1", ui.levelTimeText.text);
        Assert.False(ui.dia_failed.activeSelf);
        Do("wait 3");
        Assert.True(ui.dia_failed.activeSelf);
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.Equal(new[] { "Prog:: Start:Current Level is  8", "Prog:: Fail:Current Level is  8" }, Lines("Prog::"));
        Assert.Equal("Ad: Vungle", Lines("Ad:").Last());
    }

    [Fact]
    public void SuccessSavesProgressAndReward()
    {
        // Calls the method named Method on the Hostage's scripts, the same call a rescue ends with
        // in HostageWithTheKeyIsRescued.
        var ui = Play(7, "event Hostage Method");
        Assert.True(ui.dia_success.activeSelf);
        Assert.False(ui.btn_pause.activeSelf);
        Assert.Equal((4, 200), (PlayerPrefs.GetInt("LockLevels"), PlayerPrefs.GetInt("Cash")));
        Assert.Equal("Prog:: Complete:Current Level is  7", Lines("Prog::").Last());
        Assert.Equal("Ad: Vungle", Lines("Ad:").Last());
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
    }

    [Fact]
    public void SuccessThenFailureAlternateTheAds()
    {
        Play(7, "event Hostage Method");
        Play(8, "wait 60");
        Assert.Equal(new[] { "Ad: banner", "Ad: Vungle", "Ad: banner", "Ad: Unity" }, Lines("Ad:"));
        Assert.Equal(0, UIScript.Counter);
    }

    [Fact]
    public void PauseFreezesEscapeOnlyRestoresTimeResumeUndoesAll()
    {
        // With timeScale at 0 a frame adds no time, so ten seconds of waiting leave the level
        // timer at 99.
        var ui = Play(7, "click Btn_Paused", "wait 10");
        Assert.True(ui.dia_pause.activeSelf);
        Assert.Equal("99", ui.levelTimeText.text);
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.Equal("Ad: AdMob interstitial", Lines("Ad:").Last());
        Do("press escape");
        Assert.Equal((1f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.True(ui.dia_pause.activeSelf);
        Do("click Btn_Resume");
        Assert.False(ui.dia_pause.activeSelf);
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
    }

    [Theory]
    [InlineData("Btn_MainMenu", 0f)]
    [InlineData("Btn_Restart", 1f)]
    [InlineData("Btn_Next", 1f)]
    [InlineData("BtnLevels", 0f)]
    public void NavigationFillsTheBarThenOpensTheMenu(string button, float timeScale)
    {
        var ui = Play(7, "click Btn_Paused", "click " + button);
        Assert.True(ui.loadingScreenBG.activeSelf);
        // Advance raises load progress by 0.3 a frame up to 0.9, then switches scene on the next
        // frame once activation is allowed; the bar must be full after two extra frames and scene
        // 2 active after the third.
        Runner.Frame();
        Runner.Frame();
        Assert.Equal(1f, ui.fillImage.fillAmount);
        Runner.Frame();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("Lock1"));
        Assert.Equal(timeScale, Time.timeScale);
    }

    [Fact]
    public void CashPickupFliesThenCredits()
    {
        var ui = Play(7, "click GiveCash", "wait 1");
        var dollar = ui.dollarImage.transform;
        Assert.True(ui.dollarImage.activeSelf);
        // The image starts at (100, 100) and the cash dialog sits at (400, 700); a second in, its
        // height must lie between them.
        Assert.InRange(dollar.position.y, 300, 700);
        Do("wait 1");
        Assert.Equal("10", ui.cashText.text);
        Assert.Equal(10, PlayerPrefs.GetInt("Cash"));
        Assert.False(ui.dollarImage.activeSelf);
        Assert.Equal((100f, 100f), (dollar.position.x, dollar.position.y));
    }

    [Fact]
    public void FadePanelShows()
    {
        Assert.True(Play(7, "click ShowFadePanel").fadePanel.activeSelf);
    }

    [Fact]
    public void NoEnemyAndNoTankLeftIsSuccess()
    {
        // Three kills give three frames, then 30 more; success must not come within that half
        // second, but must within the next.
        var ui = Play(7, "kill Enemy1", "kill Enemy2", "kill Tank1", "wait 0.5");
        Assert.False(ui.dia_success.activeSelf);
        Do("wait 0.5");
        Assert.True(ui.dia_success.activeSelf);
    }

    [Fact]
    public void KeyShowsOnceNoEnemyIsLeft()
    {
        Play(7, "kill Enemy1", "wait 1");
        Assert.False(Shown("Key"));
        Do("kill Enemy2", "wait 1");
        Assert.True(Shown("Key"));
    }

    [Fact]
    public void HostageWithTheKeyIsRescued()
    {
        // Find skips inactive objects, so enter Key works only once the key is out after both
        // enemies die.
        var ui = Play(7, "kill Enemy1", "kill Enemy2", "wait 1", "enter Key", "enter Hostage");
        Assert.True(Shown("SecurityCam"));
        Assert.Equal(new[] { "hostage" }, GameObject.Find("Hostage").GetComponent<Animator>().triggers);
        Do("event Hostage Method");
        Assert.True(ui.dia_success.activeSelf);
    }

    [Fact]
    public void TouchingTheKeyTakesIt()
    {
        Play(7, "kill Enemy1", "kill Enemy2", "wait 1", "enter Key");
        Assert.True(Object.FindObjectOfType<HaveKey>().key);
        // Runner.Scene also holds inactive objects, so this proves the key was destroyed, not
        // merely hidden.
        Assert.DoesNotContain(Runner.Scene, g => g.name == "Key");
    }

    [Fact]
    public void BriefcaseEndsTheLevelASecondLater()
    {
        // The enter frame plus 54 frames is 55, short of a second; six more make 61.
        var ui = Play(7, "enter Briefcase", "wait 0.9");
        Assert.False(ui.dia_success.activeSelf);
        Do("wait 0.1");
        Assert.True(ui.dia_success.activeSelf);
    }

    [Theory]
    [InlineData(1, "open open -")]
    [InlineData(2, "- - open")]
    [InlineData(3, "- - -")]
    public void GateOpensOnlyItsOwnGroup(int gateNumber, string doors)
    {
        // Loads without Play so gateNumber can be changed after the build and before the gate is
        // entered.
        Scenes.Load(7);
        Object.FindObjectOfType<DoorsTankWar>().gateNumber = gateNumber;
        Do("enter Gate");
        // SingleOrDefault throws if a door got two triggers, so each opened door must be triggered
        // exactly once; untouched doors print -.
        var triggers = new[] { "Door1", "Door2", "Door3" }.Select(d => GameObject.Find(d).GetComponent<Animator>().triggers.SingleOrDefault() ?? "-");
        Assert.Equal(doors, string.Join(" ", triggers));
    }

    [Fact]
    public void HintHidesAfterItsTimeInScaledTime()
    {
        // Paused frames add nothing to the clock, so five seconds keep the hint; after resuming,
        // 180 frames reach its time of 3.
        Play(7, "click Btn_Paused", "wait 5");
        Assert.True(Shown("Hint"));
        Do("click Btn_Resume", "wait 3");
        Assert.False(Shown("Hint"));
    }

    [Fact]
    public void CutSceneDisablesBothCanvases()
    {
        Play(3);
        // Canvases start enabled, so both false means the cut scene turned them off.
        Assert.Equal(new[] { false, false }, Runner.Scene.SelectMany(g => g.GetComponents<Canvas>()).Select(c => c.enabled));
    }

    [Fact]
    public void DroppedKnifeGivesTheWeaponBack()
    {
        Play(7);
        Assert.False(Scenes.knife.haveWeapon);
        // Destroy runs OnDisable on the knife's scripts, and the static field lets the flag be
        // read after the knife leaves the scene.
        Do("kill Knife");
        Assert.True(Scenes.knife.haveWeapon);
    }

    [Fact]
    public void MenuHidesTheUnlockedLevels()
    {
        PlayerPrefs.SetInt("LockLevels", 4);
        Play(2);
        Assert.False(Shown("Lock4"));
        Assert.True(Shown("Lock5"));
    }
}

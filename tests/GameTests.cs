using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

// The engine stand-in keeps static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no saved prefs and no key held, and reads what Debug.Log writes.</summary>
public abstract class HostTest
{
    readonly StringWriter log = new();

    protected HostTest()
    {
        PlayerPrefs.path = "PlayerPrefs.txt";
        File.Delete(PlayerPrefs.path);
        Input.SetAxis("Horizontal", 0);
        Console.SetOut(log);
    }

    protected string Log => log.ToString();

    /// <summary>The logged lines that start with the prefix, without it.</summary>
    protected string[] Lines(string prefix = "Analytics: ") =>
        Log.Split(Environment.NewLine).Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length)).ToArray();
}

/// <summary>The menu and the run, played through the two scenes as the start builds them.</summary>
public class GameTests : HostTest
{
    static void Launch(int levels = -1)
    {
        Program.RegisterScenes();
        Host.Launch();
        Host.Frame(1f / 60f);
        if (levels < 0) return;
        PlayerPrefs.SetInt("levels", levels);
        PlayerPrefs.Save();
        Launch();
    }

    static void Do(params string[] commands) => Array.ForEach(commands, Program.Command);

    static int Stage => ((CruiserGameLogics)BSingleton<BGameLogics>.Instance.CustomLogicsInstance).Stage;
    static GameObject Car => GameObject.Find("Hero");
    static GameObject[] Traffic => Host.Objects.Where(o => o.activeInHierarchy && o.GetComponent<mobsMove>() != null).ToArray();

    /// <summary>Drops one of the spawner's prefabs onto the car, as mobs spawns them.</summary>
    static void Drop(Func<mobs, GameObject> prefab)
    {
        UnityEngine.Object.Instantiate(prefab(GameObject.Find("Spawner").GetComponent<mobs>()), Car.transform.position, Quaternion.identity);
        Do("wait 0.1");
    }

    /// <summary>Stage I for over 10 s beside the traffic's lane, with one coin.</summary>
    static Hero PlayTenSecondsWithOneCoin()
    {
        Launch();
        Do("click Play", "key 1", "wait 0.2", "key 0", "wait 10.5");
        Drop(s => s.coin);
        return Car.GetComponent<Hero>();
    }

    [Fact]
    public void FirstLaunchPlayStartsStageOneAtOnce()
    {
        Launch();
        Do("click Play");
        Assert.Equal(new[] { "uistate_changed old_state=Start new_state=Start level=Menu", "player_first_run", "start_game", "load_scene level_index=1" }, Lines());
        Assert.Equal(("Game", 0), (Application.loadedLevelName, Stage));
    }

    [Fact]
    public void LaterLaunchPlayOpensTheStageScreenWithTheUnlockedStages()
    {
        Launch(1);
        Do("click Play");
        Assert.Equal(new[] { "uistate_changed old_state=Start new_state=Stages level=Menu" }, Lines());
        Assert.EndsWith("buttons: Stage1 Stage2 Quit", Program.Screen());
    }

    [Fact]
    public void StageSelectSavesTheUnlockAndStageOneNeverLowersIt()
    {
        Launch(0);
        Do("click Play", "click Stage2", "click Stage1");
        Assert.Equal(new[] { "player_run_1", "start_game", "load_scene level_index=1" }, Lines().Skip(1));
        Launch();
        Do("click Play", "click Stage2");
        Assert.Equal(("Game", 1), (Application.loadedLevelName, Stage));
        Launch();
        Do("click Play", "click Stage1");
        Launch();
        Do("click Play");
        Assert.EndsWith("buttons: Stage1 Stage2 Stage3 Quit", Program.Screen());
    }

    [Fact]
    public void StageIntroNamesTheStageAndScalesTheRoad()
    {
        Launch(2);
        Do("click Play", "click Stage3");
        location road = GameObject.Find("Ground").GetComponent<location>();
        Assert.Contains("STAGE III" + Environment.NewLine, Program.Screen());
        Assert.Equal(12.5f, road.locationSpeed, 2);
        Assert.Equal(0.0625f, road.acceleration, 4);
    }

    [Fact]
    public void RoadScrollsWhileTrafficSpawnsComesAndGoesAndCoinsSpin()
    {
        Launch();
        Do("click Play", "key 1", "wait 0.5", "key 0", "wait 1.7");
        location road = GameObject.Find("Ground").GetComponent<location>();
        Assert.Empty(Traffic);
        Assert.True(road.locationSpeed > 7.5f && road.rend.material.mainTextureOffset.y > 0);
        Do("wait 0.75");
        GameObject first = Assert.Single(Traffic);
        Assert.InRange(first.transform.position.z, 24f, 30f);
        float speed = road.locationSpeed, offset = road.rend.material.mainTextureOffset.y;
        Do("wait 9");
        Assert.Equal((speed + road.locationSpeed) * 4.5f, road.rend.material.mainTextureOffset.y - offset, 0.05f);
        Assert.False(first);
        for (int i = 0; i < 60 && GameObject.Find("coin(Clone)") == null; i++)
            Do("wait 1");
        Transform coin = GameObject.Find("coin(Clone)").transform;
        float angle = coin.eulerAngles.y;
        Do("wait 0.1");
        Assert.True(coin.eulerAngles.y > angle);
    }

    [Fact]
    public void SteeringSumsKeyAndArrowsWhileTimeRunsAtScaleOne()
    {
        Launch();
        Do("click Play", "key 1", "wait 1", "key 0", "right", "wait 0.5");
        Hero hero = Car.GetComponent<Hero>();
        float timer = hero.timer;
        Assert.Equal(0.5f, hero.MobileHorizontalAxis, 1);
        Assert.InRange(Car.transform.position.x, 17f, 17.5f);
        Assert.Contains("Timer: " + timer.ToString("00.0"), Program.Screen());
        Do("click Pause", "wait 1");
        Assert.Equal(timer, hero.timer);
        Assert.InRange(Car.transform.position.x, 17f, 17.5f);
        Do("click Resume", "left");
        Assert.Equal(-1f / 60f, hero.MobileHorizontalAxis, 3);
    }

    [Fact]
    public void CoinAddsTenWithItsSound()
    {
        Launch();
        Do("click Play");
        Drop(s => s.coin);
        Assert.Contains("coins: 10", Program.Screen());
        Assert.Contains("AudioSource.PlayOneShot coin", Log);
    }

    [Fact]
    public void CrashSlowsTimeReportsTheRunAndFreezesTheTimer()
    {
        Hero hero = PlayTenSecondsWithOneCoin();
        string fired = "";
        BEvents.Instance.EndGameEvent.AddListener(() => fired += "end ");
        BEvents.Instance.LostGameEvent.AddListener(() => fired += "lost");
        Drop(s => s.mob_01);
        Assert.Equal((0.05f, -500f), (Time.timeScale, Car.GetComponent<VignetteAndChromaticAberration>().chromaticAberration));
        Assert.Equal(new[] { "ReportProgress ACHIEVEMENT_TIME_0_ID 100", "ReportScore 10 LEADERBOARD_ID" }, Lines("Social."));
        Assert.Equal("lost_game levelName=Game scores=10", Lines().Last());
        Assert.Equal("end lost", fired);
        Do("wait 1");
        Assert.Equal(Hero.LastTime, hero.timer);
    }

    [Fact]
    public void MenuShowsTheLastRunsCoins()
    {
        PlayTenSecondsWithOneCoin();
        Drop(s => s.mob_01);
        Do("click Menu");
        Assert.Contains("== Menu" + Environment.NewLine + "Scores: 10", Program.Screen());
    }
}

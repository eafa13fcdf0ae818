using System;
using UnityEngine;
using Xunit;

/// <summary>The framework and the achievement rules, through BEvents on small scenes.</summary>
public class FrameworkTests : HostTest
{
    static readonly Action Empty = () => { };

    static BEvents Launch(params (string, Action)[] scenes)
    {
        Host.Scenes.Clear();
        Host.Scenes.AddRange(scenes);
        Host.Launch();
        return BEvents.Instance;
    }

    static void Frame() => Host.Frame(1f / 60f);

    class Rules : BCustomGameLogics
    {
        public override void WinGame() => BSingleton<BGameLogics>.Instance.Scores = 42;
    }

    [Fact]
    public void PauseAndResumeLogAndFireWhileStopTimeAndResumeTimeAreSilent()
    {
        BEvents events = Launch(("Menu", Empty));
        string fired = "";
        events.PauseEvent.AddListener(() => fired += "pause at " + Time.timeScale + ", ");
        events.ResumeEvent.AddListener(() => fired += "resume at " + Time.timeScale);
        events.Pause();
        events.Resume();
        events.StopTime();
        Assert.Equal(0, Time.timeScale);
        events.ResumeTime();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("pause at 0, resume at 1", fired);
        Assert.Equal(new[] { "pause", "resume" }, Lines());
    }

    [Fact]
    public void ScenesLoadByIndexNameAndNeighbourButNotPastEitherEnd()
    {
        BEvents events = Launch(("Menu", Empty), ("Game", Empty), ("End", Empty));
        events.LoadPrevScene();
        Frame();
        Assert.Equal(0, Application.loadedLevel);
        events.LoadNextScene();
        Frame();
        events.LoadScene("End");
        Frame();
        events.LoadNextScene();
        events.Pause();
        events.ReloadScene();
        Frame();
        Assert.Equal(("End", 1f), (Application.loadedLevelName, Time.timeScale));
        new GameObject("Retry").AddComponent<loader>().load();
        Frame();
        Assert.Equal("Game", Application.loadedLevelName);
        events.LoadMenu();
        Frame();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains("Advertisement.Show", Log);
        Assert.Equal(new[] { "load_scene level_index=1", "load_scene level_name=End", "pause", "reload_scene level_name=End",
            "back_to_menu", "load_scene level_index=0" }, Lines());
    }

    [Fact]
    public void AppAnalyticsLogCloseAppOnceWhetherClosedOrQuit()
    {
        BEvents events = Launch(("Menu", Empty));
        events.InstallApp();
        events.UpdateApp();
        events.StartApp();
        events.SetToggle("sound", false);
        Application.Quit();
        Launch(("Menu", Empty)).CloseApp();
        Assert.False(Host.Running);
        string[] logged = Lines();
        Assert.Matches("^install_app_system_info os=.+ device_model=.+ memory=[0-9]+$", logged[1]);
        logged[1] = "";
        Assert.Equal(new[] { "install_app", "", "update_app", "start_app", "sound state=False", "close_app", "close_app" }, logged);
    }

    [Fact]
    public void WinGameRunsTheCustomLogicsThenLogsAndFiresEndBeforeWin()
    {
        BEvents events = Launch(("Game", () => new GameObject("Logics").AddComponent<Rules>()));
        string fired = "";
        events.EndGameEvent.AddListener(() => fired += "end ");
        events.WinGameEvent.AddListener(() => fired += "win");
        events.WinGame();
        Assert.Equal("end win", fired);
        Assert.Equal(new[] { "win_game levelName=Game scores=42" }, Lines());
    }

    [Fact]
    public void FirstCustomLogicsSurvivesSceneLoadsAndLaterCopiesDestroyThemselves()
    {
        BEvents events = Launch(("Menu", () => new GameObject("Logics").AddComponent<BCustomGameLogics>()), ("Game", Empty));
        BCustomGameLogics first = BSingleton<BGameLogics>.Instance.CustomLogicsInstance;
        events.StartGame();
        Frame();
        events.LoadScene(0);
        Frame();
        Assert.Same(first, BSingleton<BGameLogics>.Instance.CustomLogicsInstance);
        Assert.True(first);
        Assert.Single(Host.Objects, o => o.name == "Logics");

        Launch(("Menu", Empty), ("Game", Empty)).StartGame();
        Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void CrashAchievementsNeedMoreThanEachThreshold()
    {
        BEvents events = Launch(("Game", () => new GameObject("Logics").AddComponent<CruiserGameLogics>()));
        Hero.LastTime = 60.5f;
        BSingleton<BGameLogics>.Instance.Scores = 100;
        events.LostGame();
        Assert.Equal(new[] { "ACHIEVEMENT_TIME_0_ID 100", "ACHIEVEMENT_TIME_1_ID 100", "ACHIEVEMENT_TIME_2_ID 100", "ACHIEVEMENT_SCORES_0_ID 100" },
            Lines("Social.ReportProgress "));
    }
}

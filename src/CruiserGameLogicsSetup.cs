/*
 * Wires the menu buttons to stage choices and tracks progress in PlayerPrefs. A one-time key marks
 * the first launch so that the first-start button can begin a run directly; the saved "levels"
 * count enables the stage 2 and 3 buttons. Each selection sets Stage on the shared
 * CruiserGameLogics before starting the game through BEvents.
 */
using UnityEngine;
using UnityEngine.UI;

public class CruiserGameLogicsSetup : MonoBehaviour {
    public Button FirstStartButton;
    public Button Level1Button;
    public Button Level2Button;
    public Button Level3Button;
    bool first_start = false;

    CruiserGameLogics logics;
	
    void Start()
    {
        FirstStartButton.onClick.AddListener(()=>FirstStart());
        Level1Button.onClick.AddListener(() => Select1());
        Level2Button.onClick.AddListener(() => Select2());
        Level3Button.onClick.AddListener(() => Select3());

        // The key is saved right away, so only the very first launch sets first_start; later
        // launches leave FirstStart doing nothing.
        if (!PlayerPrefs.HasKey("already_started"))
        {
            PlayerPrefs.SetInt("already_started", 1);
            PlayerPrefs.Save();
            first_start = true;
            FirstStartButton.GetComponentInParent<UIState>().NextState = FirstStartButton.GetComponentInParent<UIState>();
        }

        // 0 enables only stage 1, 1 adds stage 2, and 2 or more adds stage 3.
        int level = PlayerPrefs.GetInt("levels", 0);

        Level2Button.interactable = level >= 1;
        Level3Button.interactable = level >= 2;

        // The cast requires the registered custom logic to be a CruiserGameLogics, and the Select
        // methods need it to be present.
        logics = (CruiserGameLogics)BSingleton<BGameLogics>.Instance.CustomLogicsInstance;

	}
	
	void Update () {
	
	}

    public void FirstStart()
    {
        if (first_start)
        {
            logics.Stage = 0;
            BAnalytics.LogEvent("player_first_run", null, true);
            BEvents.Instance.StartGame();
        }
    }
    /// <summary>
    /// Button numbers are one-based and Stage is zero-based. Playing stage 1 writes at least 1,
    /// which unlocks the stage 2 button, and never lowers a later unlock.
    /// </summary>
    public void Select1()
    {
        logics.Stage = 0;

        PlayerPrefs.SetInt("levels", Mathf.Max(1, PlayerPrefs.GetInt("levels", 0)));
        PlayerPrefs.Save();

        BAnalytics.LogEvent("player_run_1", null, true);
        BEvents.Instance.StartGame();
    }
    public void Select2()
    {
        logics.Stage = 1;

        // Playing stage 2 unlocks stage 3; stage 3 writes no progress.
        PlayerPrefs.SetInt("levels", 2);
        PlayerPrefs.Save();

        BAnalytics.LogEvent("player_run_2", null, true);
        BEvents.Instance.StartGame();
    }
    public void Select3()
    {
        logics.Stage = 2;
        BAnalytics.LogEvent("player_run_3", null, true);

        BEvents.Instance.StartGame();
    }
}

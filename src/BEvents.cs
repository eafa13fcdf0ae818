/*
 * Central hub that the UI and gameplay call for app lifecycle, scene loading, pausing and game
 * results. Each action logs an analytics event through BAnalytics and then forwards to
 * BGameLogics, Application or Time. Win and loss first run the game logic, then log the level and
 * Scores, then raise the UnityEvents that listeners hook. Scene loads by index log load_scene
 * before loading, and every newly loaded level resets time to normal speed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class BEvents : BSingleton<BEvents>
{
	/// <summary>
	/// Application.Quit in CloseApp leads to OnApplicationQuit, so this flag keeps close_app from
	/// being logged twice; quitting by other means still logs it once.
	/// </summary>
	bool closed = false;

	#region global events

	/// <summary>
	/// These events are hidden in the Inspector, so listeners must be added from code.
	/// </summary>
	[HideInInspector]
	public UnityEvent PauseEvent;
	[HideInInspector]
	public UnityEvent ResumeEvent;
	[HideInInspector]
	public UnityEvent EndGameEvent;
	[HideInInspector]
	public UnityEvent WinGameEvent;
	[HideInInspector]
	public UnityEvent LostGameEvent;
	
	#endregion
	
	/// <summary>
	/// Sends two events: the plain install event, then a second one carrying the parameters from
	/// GetExtendedParameters.
	/// </summary>
	public void InstallApp()
	{
		//main event
		BAnalytics.LogEvent("install_app",null,true);
		
		//extended event
		BAnalytics.LogEvent("install_app_system_info",BAnalytics.GetExtendedParameters(),false);
	}
	
	public void UpdateApp()
	{
		BAnalytics.LogEvent("update_app",null,true);
	}
	
	public void StartApp()
	{
		BAnalytics.LogEvent("start_app",null,true);
	}
	
	public void CloseApp()
	{
		closed = true;
		BAnalytics.LogEvent("close_app",null,true);
		Application.Quit();
	}
	
	public void SetToggle(string name, bool value)
	{
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("state",value.ToString());
		
		BAnalytics.LogEvent(name,parameters,true);
	}
	
	public void StartGame()
	{
		BAnalytics.LogEvent("start_game",null,true);
		BSingleton<BGameLogics>.Instance.StartGame();
	}
			
	/// <summary>
	/// The fullscreen ad is requested before the load, and index 0 is assumed to be the menu scene.
	/// </summary>
	public void LoadMenu()
	{
		BAnalytics.LogEvent("back_to_menu",null,true);
		
		BSingleton<BAds>.Instance.ShowFullscreenBanner();

		LoadScene(0);
	}
	
	public bool CanLoadNextScene()
	{
		// Checks the build index next to the current one; with level 2 loaded this asks about
		// level 3.
		return Application.CanStreamedLevelBeLoaded(Application.loadedLevel+1);
	}
	public bool CanLoadPrevScene()
	{
		return Application.CanStreamedLevelBeLoaded(Application.loadedLevel-1);
	}

	/// <summary>
	/// Does nothing when no next scene exists, so calling it on the last scene leaves the player
	/// where they are.
	/// </summary>
	public void LoadNextScene()
	{
		if(CanLoadNextScene())
		{
			LoadScene(Application.loadedLevel+1);
		}
	}
	
	public void LoadPrevScene()
	{
		if(CanLoadPrevScene())
		{		
			LoadScene(Application.loadedLevel-1);
		}
	}
	
	/// <summary>
	/// Loads directly rather than through LoadScene, so only reload_scene is logged, not
	/// load_scene.
	/// </summary>
	public void ReloadScene()
	{
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("level_name",Application.loadedLevelName);
		BAnalytics.LogEvent("reload_scene",parameters,true);
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void LoadScene(int i)
	{
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("level_index",i.ToString());
		BAnalytics.LogEvent("load_scene",parameters,true);
		
		Application.LoadLevel(i);
	}

	public void LoadScene(string name)
	{
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("level_name",name);
		BAnalytics.LogEvent("load_scene",parameters,true);
		
		Application.LoadLevel(name);
	}
	
	/// <summary>
	/// A time scale of 0 freezes everything driven by Time.deltaTime, and Hero.Update skips
	/// movement while the scale is anything but 1.
	/// </summary>
	public void Pause()
	{
		Time.timeScale = 0;
		BAnalytics.LogEvent("pause",null,true);
		PauseEvent.Invoke();
	}
	
	public void Resume()
	{
		Time.timeScale = 1;
		BAnalytics.LogEvent("resume",null,true);
		ResumeEvent.Invoke();
	}
	
	/// <summary>
	/// Unlike Pause and Resume, these change time silently, without analytics or events.
	/// </summary>
	public void StopTime()
	{
		Time.timeScale = 0;
	}
	
	public void ResumeTime()
	{
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Game logic runs first, so the logged scores include any change it makes; EndGameEvent always
	/// fires before WinGameEvent.
	/// </summary>
	public void WinGame()
	{
		BSingleton<BGameLogics>.Instance.WinGame();
		
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("levelName",Application.loadedLevelName);
		parameters.Add("scores",BSingleton<BGameLogics>.Instance.Scores.ToString());
		BAnalytics.LogEvent("win_game",parameters,true);
		EndGameEvent.Invoke();
		WinGameEvent.Invoke();
	}
	
	public void LostGame()
	{
		BSingleton<BGameLogics>.Instance.LostGame();
		
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("levelName",Application.loadedLevelName);
		parameters.Add("scores",BSingleton<BGameLogics>.Instance.Scores.ToString());
		BAnalytics.LogEvent("lost_game",parameters,true);
		
		EndGameEvent.Invoke();
		LostGameEvent.Invoke();
	}
	
	public void OnApplicationQuit()
	{
		if(!closed)
			CloseApp();
	}
	
	/// <summary>
	/// Resets time to normal speed so a scene loaded while paused or in slow motion does not start
	/// frozen.
	/// </summary>
	public void OnLevelWasLoaded()
	{
		ResumeTime();
	}
	
	/// <summary>
	/// Logs each UI transition together with the scene it happened in.
	/// </summary>
	public void UIStateChanged(string old_state, string new_state)
	{
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("old_state",old_state);
		parameters.Add("new_state",new_state);
		parameters.Add("level",Application.loadedLevelName);
		
		BAnalytics.LogEvent("uistate_changed",parameters,true);
	}
}

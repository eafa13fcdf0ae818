/*
 * Keeps a single BCustomGameLogics that survives scene loads and registers it with BGameLogics;
 * StartGame loads the next scene, while LostGame and WinGame do nothing unless overridden.
 */
using UnityEngine;

public class BCustomGameLogics : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if(BSingleton<BGameLogics>.Instance.CustomLogicsInstance == null)
		{
			BSingleton<BGameLogics>.Instance.CustomLogicsInstance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else
		{
			// A logic object already registered from an earlier scene wins, so duplicates placed
			// in later scenes remove themselves.
			Destroy(this.gameObject);
		}
	}

	public virtual void StartGame()
	{
		BSingleton<BEvents>.Instance.LoadNextScene();
	}

	public virtual void LostGame()
	{

	}

	public virtual void WinGame()
	{

	}
}

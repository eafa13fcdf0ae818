using UnityEngine;

/// <summary>
/// Forwards game flow to the registered custom logics, if any.
/// </summary>
public class BGameLogics : BSingleton<BGameLogics>
{
	public BCustomGameLogics CustomLogicsInstance;

	//In game currency
	public int Scores;

	public override void Init()
	{
		base.Init ();
	}

	public void StartGame()
	{
		// Unity's bool conversion also treats a destroyed instance as absent.
		if(CustomLogicsInstance)
		{
			//CustomLogic exists
			CustomLogicsInstance.StartGame();
		}
		else
		{
			//CustomLogic doesn't exists, default behavior
			BSingleton<BEvents>.Instance.LoadNextScene();
		}
	}

	public void LostGame()
	{
		if(CustomLogicsInstance)
		{
			//CustomLogic exists
			CustomLogicsInstance.LostGame();
		}
	}

	public void WinGame()
	{
		if(CustomLogicsInstance)
		{
			//CustomLogic exists
			CustomLogicsInstance.WinGame();
		}
	}
}

using UnityEngine;

/// <summary>
/// A menu screen. Its buttons move the menu on to NextState.
/// </summary>
public class UIState : MonoBehaviour
{
	public UIState NextState;

	/// <summary>
	/// Hides this screen before showing NextState's, so a screen that is its own NextState stays.
	/// </summary>
	public void GoToNextState()
	{
		gameObject.SetActive(false);
		NextState.gameObject.SetActive(true);
		BEvents.Instance.UIStateChanged(gameObject.name, NextState.gameObject.name);
	}
}

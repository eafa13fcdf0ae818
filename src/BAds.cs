using UnityEngine.Advertisements;

public class BAds : BSingleton<BAds>
{
	public void ShowFullscreenBanner()
	{
		Advertisement.Show();
	}
}

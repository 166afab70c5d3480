using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Free gold for an ad: ShowAD shows one when the ad service has one ready, and CallbackEvent then
/// says whether it was watched to the end (false when none was ready, skipped or failed).
/// </summary>
public class UnityAdsControll : MonoBehaviour
{
	public delegate void dgAdsCallback(bool enable);
	public static event dgAdsCallback CallbackEvent;

	public void ShowAD()
	{
		// The wait popup stays up until LobbyManager.UnityAds, the CallbackEvent handler, puts the result in it.
		LobbyManager.Instance.WaitFor(true);
		if (!Advertisement.IsReady())
		{
			ShowResultCallback(ShowResult.Failed);
			return;
		}

		ShowOptions options = new ShowOptions();
		options.resultCallback = ShowResultCallback;
		Advertisement.Show(null, options);
	}

	void ShowResultCallback(ShowResult result)
	{
		if (CallbackEvent != null)
			CallbackEvent(result == ShowResult.Finished);
	}
}

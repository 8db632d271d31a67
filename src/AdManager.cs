using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Talks to the ad service for the shop. adInitialized says that an ad can be shown; adFinished says that
/// one was watched to its end, and stays true until ShopScoreKeeper pays the reward. A skipped or failed
/// ad gives nothing.
/// </summary>
[System.Serializable]
public class AdManager : MonoBehaviour
{
	public string gameId;

	public static bool adInitialized;

	public static bool adFinished;

	void Start ()
	{
		Advertisement.Initialize(gameId);
	}

	void Update ()
	{
		adInitialized = Advertisement.IsReady();
	}

	public void ShowAd (string zone)
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdResult;
		Advertisement.Show(zone, options);
	}

	void AdResult (ShowResult result)
	{
		if (result == ShowResult.Finished)
			adFinished = true;
	}
}

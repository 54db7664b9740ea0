/*
 * Shows rewarded Unity Ads videos for deliveries, and estouPronto mirrors each frame whether
 * zoneId is ready. Both show paths report to Fretes through DuplicarValores, passing true only for
 * a finished video. The BotaoAssistir path also calls BotaoEntregaFrete after a finish.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class RewardVideoFrete : MonoBehaviour {
	public string zoneId = "rewardedVideo";

	// Use this for initialization
	void Start () {
	}

	public bool estouPronto = false;

	// Update is called once per frame
	void Update () {
		estouPronto = Advertisement.IsReady (zoneId);	
	}

	public void BotaoAssistir()
	{
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		
		// Unlike ShowAd, this path makes no readiness check before calling Show.
		Advertisement.Show (zoneId, options);		
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			FindObjectOfType<Fretes>().DuplicarValores(true);
			FindObjectOfType<Fretes>().BotaoEntregaFrete();
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			FindObjectOfType<Fretes>().DuplicarValores(false);
			
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			FindObjectOfType<Fretes>().DuplicarValores(false);
			
			break;
		}
	}
	
	public void ShowAd(string zone = "rewardedVideo")
	{	
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		
		// When the zone is not ready, nothing is shown and no callback runs, so Fretes gets no
		// DuplicarValores call.
		if (Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, options);
		}

	}
	void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("Ad Finished. Rewarding player...");
			FindObjectOfType<Fretes>().DuplicarValores(true);
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad Skipped");
			FindObjectOfType<Fretes>().DuplicarValores(false);
			break;
		case ShowResult.Failed:
			Debug.Log("Ad failed");
			FindObjectOfType<Fretes>().DuplicarValores(false);
			break;
		}
	}
}

/*
 * Shows Unity Ads videos. A rewarded view that finishes unlocks a character through callBackObj
 * and closes the GameController's popup.
 */
using UnityEngine;
using UnityEngine.Advertisements;
 
public class UnityAdsController : MonoBehaviour {

	public GameObject callBackObj;

	public GameController gc;
	public void ShowRewardedAd()
	{
		// If the placement is not ready, the call does nothing and no callback arrives.
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		} 
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			{
				Debug.Log ("The ad was successfully shown.");
				callBackObj.SendMessage ("UnlockCharacterAfterVideo");
				gc.closeRewardedVideoPopup ();
			}
			break;
			// Skipped and failed views only log, so no reward is given and the popup stays open.
			case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
			case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	public void showSimpleVideoAd(){

		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}


}

/*
 * Plays the "rewardedVideo" ad if it is ready and tells the UIController on this GameObject how it
 * went: only a finished view calls waitAfterCloseAdvertisement.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdvertisementController : MonoBehaviour {
	public void show(){
		if (Advertisement.IsReady ("rewardedVideo")) {
			ShowOptions options = new ShowOptions {
				resultCallback = HandleShowResult
			};
			Advertisement.Show ("rewardedVideo", options);
		}else{
			this.GetComponent<UIController>().failedAdvertisement();
		}
	}

	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			this.GetComponent<UIController>().waitAfterCloseAdvertisement();
			break;
		// Skipped or failed views land here, the same as an ad that was not ready.
		default:
			this.GetComponent<UIController>().failedAdvertisement();
			break;
		}
	}

}

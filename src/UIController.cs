/*
 * Opens the end-game panel and ends an advertisement: waitAfterCloseAdvertisement adds the coin
 * bonus to the saved Coins a frame later and hides the button, while failedAdvertisement only
 * hides the button.
 */
using UnityEngine;
using System.Collections;

public class UIController : MonoBehaviour {
	public GameObject endGamePanel;
	public GameObject advertisementButton;

	public void enableEndGamePanel(){
		endGamePanel.SetActive (true);
	}

	public void waitAfterCloseAdvertisement(){
		StartCoroutine (giveAdvertisementBonus ());
	}

	IEnumerator giveAdvertisementBonus(){
		// Waits one frame, until the video has closed, then rewards it once.
		yield return null;
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins", 0) + Constants.ADVERTISEMENT_COIN_BONUS);
		advertisementButton.SetActive (false);
	}

	public void failedAdvertisement(){
		advertisementButton.SetActive (false);
	}
}

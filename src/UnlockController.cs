using UnityEngine;

/// <summary>
/// The lock over a character or planet in a selector. A finished rewarded video or enough gems
/// unlock it for good and show it in the PlanetUnlock panel.
/// </summary>
public class UnlockController : MonoBehaviour {

	// Names the content under Canvas/PlanetUnlock/Pupup and is the PlayerPrefs key of the unlock.
	public string unlockContent;

	public int price;

	public GameController gc;

	public GameObject unlockPanel;

	void Awake () {
		if (PlayerPrefs.GetInt (unlockContent, 0) == 1) {
			gameObject.SetActive (false);
		}
	}

	public void buyWithGems () {
		SoundsEffect.Instance.PlayButtonTapEffect ();
		int gems = PlayerPrefs.GetInt ("Gems", 0);
		if (gems < price)
			return;

		gems -= price;
		PlayerPrefs.SetInt ("Gems", gems);
		gc.updateGemsCount (gems);
		Unlock ();
	}

	// Sent by UnityAdsController when the rewarded video has finished.
	void UnlockCharacterAfterVideo () {
		Unlock ();
	}

	void Unlock () {
		PlayerPrefs.SetInt (unlockContent, 1);
		gameObject.SetActive (false);
		Globals.LastUnlockContent = unlockContent;
		unlockPanel.SetActive (true);
	}
}

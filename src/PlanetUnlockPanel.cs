/*
 * Shows an unlock popup: on enable it plays the coin sound, scales up and reveals the child named
 * by Globals.LastUnlockContent; closing hides that child and the panel.
 */
using UnityEngine;

public class PlanetUnlockPanel : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		SoundsEffect.Instance.PlayCoinCollectSound ();
		LeanTween.scale (this.gameObject, Vector3.one, 0.3f);
		transform.Find ("Pupup/" + Globals.LastUnlockContent).gameObject.SetActive (true);
	}

	public void CloseUnlockPanel(){
		LeanTween.scale (this.gameObject, Vector3.zero, 0.3f);
		GameObject.Find ("Canvas/PlanetUnlock/Pupup/" + Globals.LastUnlockContent).SetActive (false);
		this.gameObject.SetActive (false);

	}

}

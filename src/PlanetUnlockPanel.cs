using UnityEngine;

public class PlanetUnlockPanel : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		SoundsEffect.Instance.PlayCoinCollectSound ();
		LeanTween.scale (this.gameObject, new Vector3 (1, 1, 1), 0.3f);
		transform.Find ("Pupup/" + Globals.LastUnlockContent).gameObject.SetActive (true);
	}

	public void CloseUnlockPanel(){
		LeanTween.scale (this.gameObject, new Vector3 (0, 0, 0), 0.3f);
		GameObject.Find ("Canvas/PlanetUnlock/Pupup/" + Globals.LastUnlockContent).SetActive (false);
		this.gameObject.SetActive (false);

	}

}

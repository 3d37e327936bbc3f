/*
 * On each enable, scales this object to half size and activates Logo one second later.
 */
using UnityEngine;

public class SplashEnabler : MonoBehaviour {

	public GameObject Logo;
	// Use this for initialization
	void OnEnable () {
		LeanTween.scale (this.gameObject, new Vector3 (0.5f, 0.5f, 0.5f), 0.4f).setEase(LeanTweenType.easeOutBack); 
		Invoke ("EnableLogo", 1f);

	}

	void EnableLogo(){
		Logo.SetActive (true);
	}
	
}

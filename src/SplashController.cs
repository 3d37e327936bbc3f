/*
 * Scales the splash to half size with an overshoot ease over 0.4 s, then loads the Gameplay scene
 * after 2 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		LeanTween.scale (this.gameObject, new Vector3 (0.5f, 0.5f, 0.5f), 0.4f).setEase(LeanTweenType.easeOutBack); 
		Invoke ("LoadScene", 2f);
	}

	void AnimateLogo(){
		GetComponent<SpriteRenderer> ().enabled = true;
	}

	void LoadScene(){
		SceneManager.LoadScene ("Gameplay");
	}
	
}

/*
 * Resets the popup to y 340 and hides its children. After 0.3 s each child pops up from zero scale
 * with a spring ease, 0.05 s apart, so four children start at 0.3, 0.35, 0.4 and 0.45 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupContentAnimationController : MonoBehaviour {
	
	void OnEnable () {
		
		this.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 340);

		for (int i = 0; i < this.transform.childCount; i++) {
			this.transform.GetChild (i).gameObject.SetActive (false);
		}
		StartCoroutine (EnableBtns ());
	}

	IEnumerator EnableBtns(){
		
		yield return new WaitForSeconds (0.3f);

		for (int i = 0; i < this.transform.childCount; i++) {
			this.transform.GetChild (i).localScale = Vector3.zero;
			this.transform.GetChild (i).gameObject.SetActive (true);
			LeanTween.scale (this.transform.GetChild (i).gameObject, Vector3.one, 0.2f).setEase (LeanTweenType.easeSpring); 
			yield return new WaitForSeconds (0.05f);

		}

		yield return null;
	}




}

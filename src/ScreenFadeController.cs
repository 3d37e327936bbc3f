/*
 * Fades a full-screen Image out at startup by lowering its alpha one unit per second. From alpha 1
 * this takes about a second, and then the Image is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenFadeController : MonoBehaviour {

	Image img;

	// Use this for initialization
	void Awake () {

		img = this.GetComponent<Image> ();
		img.enabled = true;

		StartCoroutine (decreseAlpha ());

	}

	IEnumerator decreseAlpha(){
	
		while (img.color.a >= 0) {

			Color col = img.color;

			col.a -= 1 * Time.deltaTime;

			img.color = col;

			yield return null;

		}

		img.enabled = false;

		yield return null;
	}

}

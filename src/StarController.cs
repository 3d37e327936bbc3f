/*
 * Starts each star's Animator after a random delay of up to one second, which staggers them.
 */
using UnityEngine;

public class StarController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		Invoke ("EnableAnimator", Random.Range (0f, 1f));
	}
	
	void EnableAnimator(){
	
		GetComponent<Animator> ().enabled = true;
	}
}

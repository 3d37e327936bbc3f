/*
 * Routes the player's 2D contacts by tag to the PlayerMovementController on the parent. After the
 * first outcome on a hurdle it switches that hurdle's colliders off, and generateHurdle switches
 * them back on.
 */
using UnityEngine;

public class PlayerCollisionController : MonoBehaviour {


	public GameObject deathHeadParticle;
	public Transform deathParticlePosObj;
	public GameObject gemParticle;

	void OnTriggerEnter2D(Collider2D other){

		if (other.tag == "Space") {
			
			SoundsEffect.Instance.PlayHurdleClearEffect ();

			// The Space trigger is a child of the hurdle, so disabling the parent's edge colliders
			// stops a later contact from also counting as a hit.
			EdgeCollider2D[] edgeParent = other.transform.parent.GetComponents<EdgeCollider2D> ();

			for(int i= 0;i < edgeParent.Length;i++){
				edgeParent [i].enabled = false ;
			}
			other.transform.parent.GetComponent<HurdleMovementController> ().speed = 3;
			other.transform.parent.GetComponent<HurdleMovementController> ().fadeOut = true;
			transform.parent.GetComponent<PlayerMovementController> ().OnTriggerWithSpace ();

		} else if (other.tag == "Hurdle") {

			GetComponent<Animator> ().SetBool("Walk",false);

			// Turns off the box collider on the hurdle's first child, the one generateHurdle
			// re-enables, so no clear can register after the hit.
			other.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;


			other.GetComponent<HurdleMovementController> ().fadeOut = true;
			transform.parent.GetComponent<PlayerMovementController> ().OnTriggerWithHurdle ();

			Instantiate(deathHeadParticle, deathParticlePosObj.position, Quaternion.identity);

		} else if (other.tag == "Gem") {
			Instantiate(gemParticle, other.transform.position, Quaternion.identity);
			other.gameObject.SetActive (false);
			transform.parent.GetComponent<PlayerMovementController> ().OnCollidedWithGem ();
				

		}
		
	}

	void OnCollisionEnter2D(Collision2D coll){
		// Non-trigger gem contacts also award the gem, but spawn no particle.
		if (coll.gameObject.tag == "Gem") {
			coll.gameObject.SetActive (false);
			transform.parent.GetComponent<PlayerMovementController> ().OnCollidedWithGem ();
		}
	}


}

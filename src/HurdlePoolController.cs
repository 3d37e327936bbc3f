/*
 * Spawns one pooled hurdle per call and pairs it with a gem, switching back on the motion and
 * colliders that player contacts turn off. The hurdle is remembered for stopHurdles and
 * resetHurdle, so generateHurdle must run before either of them.
 */
using UnityEngine;

public class HurdlePoolController : MonoBehaviour {

	GameObject currentHurdleObj;

	public GemsPoolController gemPoolController;

	public void generateHurdle(){

		int randomChild = Random.Range (0, this.transform.childCount);

		Transform randomTransform = this.transform.GetChild (randomChild);

		Transform hurdleObj = randomTransform.GetChild (0);

		hurdleObj.localScale  = new Vector3 (2.5f, 2.5f, 2.5f);

		// Moving the picked hurdle to the end of its group means the next GetChild(0) in that
		// group returns a different sibling, so the group cycles through them.
		hurdleObj.SetAsLastSibling ();

		hurdleObj.GetComponent<HurdleMovementController> ().speed = Random.Range (1.2f, 1.4f);
		hurdleObj.GetComponent<HurdleMovementController> ().isMoving = true;

		EdgeCollider2D[] edgeParent = hurdleObj.GetComponents<EdgeCollider2D> ();

		for(int i= 0;i < edgeParent.Length;i++){
			// Re-enables the edge colliders that were switched off when the player cleared this
			// hurdle's gap.
			edgeParent [i].enabled = true;
		}

		hurdleObj.GetChild (0).GetComponent<BoxCollider2D> ().enabled = true;

		Quaternion rot = hurdleObj.rotation;

		rot.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));

		hurdleObj.rotation = rot;

		hurdleObj.gameObject.SetActive (true);

		currentHurdleObj = hurdleObj.gameObject;

		gemPoolController.generateGem ();

	}
			
	public void stopHurdles(){

		currentHurdleObj.GetComponent<HurdleMovementController> ().stopHurdle ();
		
	}

	public void resetHurdle(){

		currentHurdleObj.GetComponent<HurdleMovementController> ().isMoving = true;

		currentHurdleObj.SetActive (false);

	}

}

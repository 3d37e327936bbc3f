/*
 * Rotates the player about the z axis while the button or touch is held and reverses direction on
 * every press. It passes clears, hits and gems to the GameController. A hurdle hit blocks all
 * input until the object is enabled again.
 */
using UnityEngine;

public class PlayerMovementController : MonoBehaviour {

	float yPos = 1.135f;
	public float speed;
	bool isRotating;
	public GameController gc;
	bool canMove;

	public Transform character;
	public ParticleSystem footParticles;
	// Use this for initialization
	void OnEnable () {
		isRotating = false;
		canMove = true;
	}

	// Update is called once per frame
	void Update () {

		if (!canMove)
			return;

		if (!Globals.isGameStarted)
			return;
		
			if (Input.GetMouseButtonDown (0)) {

				// Each press flips the sign, so 90 becomes -90. The sprite is mirrored to face the
				// new way: negative speed gives x scale 1 and positive speed gives -1.
				speed = speed * -1;
			
				if (speed < 0) {
						invertDirection (1);
				} else
						invertDirection (-1);

				isRotating = true;

				character.GetComponent<Animator> ().SetBool ("Walk", true);
				// Emits one foot particle every 0.1 s until a release or a hurdle hit cancels it.
				InvokeRepeating ("emitParticle", 0.1f, 0.1f);
				SoundsEffect.Instance.PlayWalkSound ();

			}

				if (Input.GetMouseButtonUp (0)) {

					isRotating = false;
					CancelInvoke ("emitParticle");

					character.GetComponent<Animator> ().SetBool ("Walk", false);
					SoundsEffect.Instance.StopWalkSound ();
			

				}

		if (isRotating) {
				
					transform.Rotate (0, 0, speed * Time.deltaTime);
		
		}

	}

	void emitParticle(){

		footParticles.Emit (1);
	}

	public void invertDirection(float val){
		
		this.character.localScale = new Vector3 (val, 1, 0);
	}

	public void OnTriggerWithSpace(){

		gc.hurdleClear ();
		
	}

	public void OnTriggerWithHurdle(){
		gc.collidedWithHurdle ();

		canMove = false;
		CancelInvoke ("emitParticle");
	}

	public void OnCollidedWithGem(){

		gc.addGem ();

	}

	public void playerPopAnimation(){
		this.character.localPosition = Vector2.zero;

	}
}

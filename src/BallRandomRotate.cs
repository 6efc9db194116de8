using UnityEngine;

/// <summary>
/// While pause is true the ball hangs still; otherwise gravity and GameManager's forces move it and it
/// spins, clockwise when angleClock is true. Its bounce off a body part moves GameManager on to NextStep.
/// </summary>
public class BallRandomRotate : MonoBehaviour {
	
	public GameObject gameManager;
	public bool pause;
	public bool angleClock;
	
	void Update () {
		
		rigidbody2D.isKinematic = pause;
		
		if(pause){
			rigidbody2D.velocity = Vector2.zero;
		} else {
			transform.rotation = Quaternion.Euler(new Vector3(0, 0, transform.rotation.eulerAngles.z + (angleClock ? -360 : 360) * Time.deltaTime));
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		gameManager.GetComponent<GameManager>().gameState = GameManager.State.NextStep;
	}
}

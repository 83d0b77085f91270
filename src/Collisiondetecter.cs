/*
 * Raises collisionEvent on the first hit by anything not tagged Player or Ball, then clears it so
 * it fires once.
 */
using UnityEngine;

public class Collisiondetecter : MonoBehaviour {
	public System.Action collisionEvent;
	void Start () {
	
	}
	void OnCollisionEnter (Collision collision)
	{

		if (collisionEvent == null)
			return;

		if (collision.gameObject.tag != "Player" && collision.gameObject.tag != "Ball") {
				collisionEvent ();
				collisionEvent = null;

		}

		
	}
}

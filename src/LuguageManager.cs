/*
 * Runs the tennis-balls mission. Each Collisiondetecter removes one ball on its first qualifying
 * hit, and zero balls ends the game as a failure. Reaching a Parking trigger ends it as a success
 * with the remaining count.
 */
using UnityEngine;
using UnityEngine.UI;
public class LuguageManager : MonoBehaviour {
	public Transform parkingpos;
	public RectTransform arrow;
	public Collisiondetecter[] detecter;
	public int totalballs;
	public Text tennisballs;
	void Start () {

		foreach (Collisiondetecter detector in detecter) {
						detector.collisionEvent += LoseBall;
				}

	}
	void  Update () {
		if (Constants.Isgameover == false) {
			ArrowPointer ();
			if (totalballs == 0)
					GameObject.Find ("Main Camera").GetComponent<GameManger> ().GameOverMessage (false, totalballs);
			tennisballs.text = totalballs + " / 3";
				}
	}
	void OnTriggerEnter (Collider collider)
	{
		if (collider.gameObject.tag == "Parking" && Constants.Isgameover == false) {
				GameObject.Find ("Main Camera").GetComponent<GameManger> ().GameOverMessage (true, totalballs);
		}

	}
	void ArrowPointer () {
		
		Vector3 relpos=transform.InverseTransformPoint(parkingpos.position);
		// Bearing from the car's forward axis, clockwise positive, negated for the UI's
		// counter-clockwise z rotation. Parking directly to the right gives 90, so the arrow turns
		// -90.
		float angle = Mathf.Atan2 (relpos.x, relpos.z) * Mathf.Rad2Deg;
		arrow.localEulerAngles = new Vector3(0, 0, -angle);



	}



	void LoseBall () {
		
		totalballs --;
	}


}

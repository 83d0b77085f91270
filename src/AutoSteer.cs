/*
 * Steers a car around a looping list of waypoints once the game has started: it aims at the
 * current point, ramps throttle toward max_throttle, moves on within 14 units and sets the
 * handbrake each time the list wraps.
 */
using UnityEngine;

public class AutoSteer : MonoBehaviour {
	public Transform[] point;
	public RCCCarControllerV2 rcv2;
	private int currentindex;
	private float steerinput;
	private LapManager lapmanager;
	private Rigidbody m_rigidbody;
	public float max_throttle=1f;
	public float brakeinterval_time=1f;
	void Start() {
		currentindex = 0;
		
		m_rigidbody=GetComponent<Rigidbody> ();
		rcv2=transform.GetComponent<RCCCarControllerV2>();
	
	}
	void Update() {	if(Constants.Isgamestarted){
		MoveNextWaypoint();
		}
	}
	
	void MoveNextWaypoint() {

		Vector3 relpos=transform.InverseTransformPoint(new Vector3(point[currentindex].position.x,transform.position.y,point[currentindex].position.z));
		// Sine of the bearing to the target: 0 straight ahead, 1 fully right, -1 fully left.
		steerinput=relpos.x/relpos.magnitude;

		rcv2.motorInput=Mathf.MoveTowards(rcv2.motorInput,max_throttle,Time.deltaTime*4.5f);

		rcv2.steerInput=steerinput;

		if (relpos.magnitude < 14) {
			currentindex++;
			if (currentindex >= point.Length) {
				currentindex=0;

				rcv2.mobileHandbrake=true;
			}
			
		}
	}

}

/*
 * Drives an AI car around a looping waypoint list until its LapManager reports completion, then
 * holds the handbrake. Every brakeinterval_time seconds it chooses throttle. If the last measured
 * speed lies between min_speed and 30.5, it picks full forward throttle. Otherwise it picks a
 * random reverse throttle, and while reversing slowly the steering is mirrored so the car backs
 * out.
 */
using UnityEngine;

public class AutoSteerManager : MonoBehaviour {
	public Transform[] point;
	public RCCCarControllerV2 rcv2;
	private int currentindex;
	private float steerinput;
	private LapManager lapmanager;
	private Rigidbody m_rigidbody;
	public float current_interval;
	public float m_current_steeringinterval;
	public float steering_interval;
	public bool stoped;
	public bool reversing;
	public float max_throttle=1f;
	public float brakeinterval_time=1f;
	public float speed=1f;
	float min_speed=0.0001f;
	void Start() {
		currentindex = 0;
		lapmanager=transform.GetComponent<LapManager>();
		m_rigidbody=GetComponent<Rigidbody> ();
		rcv2=transform.GetComponent<RCCCarControllerV2>();

	}
	void Update() {	if(Constants.Isgamestarted){
		
			if (lapmanager.iscompleted == false) {
				MoveNextWaypoint ();
			}
			else{

				rcv2.mobileHandbrake=true;
			}

		}
	}
	
	void MoveNextWaypoint() {
		 
		Vector3 relpos=transform.InverseTransformPoint(new Vector3(point[currentindex].position.x,transform.position.y,point[currentindex].position.z));
		steerinput=relpos.x/relpos.magnitude;
		

		if (Time.time > current_interval) {
			// min_speed starts near zero so the first check passes, then rises to 0.5. A car
			// slower than that at a later check counts as stuck and reverses, and one at 30.5 or
			// more brakes.
			if(speed<30.5f && speed>min_speed){
				max_throttle=1f;
				min_speed=0.5f;
				reversing=false;

			}

			else{
			max_throttle=Random.Range(-0.5f,-0.2f);

			if(stoped==true){
				reversing=true;

			}
			else{
				reversing=false;
				
			}
			}
			current_interval = brakeinterval_time + Time.time;
		}
		
	
	
		// Read after the check above, so each decision uses the previous frame's speed.
		speed=m_rigidbody.velocity.magnitude;
		
		rcv2.motorInput=Mathf.MoveTowards(rcv2.motorInput,max_throttle,Time.deltaTime*4.5f);

		if(max_throttle>0f) {

			rcv2.steerInput = steerinput;
		}
		else{
			// A mirrored steer is held for steering_interval seconds before it is checked again.
			if(Time.time > m_current_steeringinterval){
		if(speed<1f){
			rcv2.steerInput=-steerinput;
		m_current_steeringinterval=Time.time+steering_interval;
				}
				else{
					rcv2.steerInput=steerinput;
				}
			}
		
		}
		
		
	
		if (relpos.magnitude < 14) {
			currentindex++;
			if (currentindex >= point.Length) {
				currentindex=0;
				
			}
			
		}
	}
	
}

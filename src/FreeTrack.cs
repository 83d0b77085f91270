/*
 * Runs a checkpoint course. Trigger points must be touched in array order; each one hides itself
 * and reveals the next, while a seconds timer runs from game start. It also latches whether any
 * wheel was ever above a Ground-tagged surface. After the last point it passes that flag and the
 * rounded time to GameManger.GameOverMessage.
 */
using UnityEngine;
using UnityEngine.UI;
public class FreeTrack : MonoBehaviour {
	public Transform[] points;
	private WheelCollider[] wheels;
	private RaycastHit hit;
	public Text groundtouch;
	public Text timer;
	private bool groundtouched;
	private float time_offset;
	private float start_time;
	private int currentwaypoint;

private	AudioClip audioclip;
	void Start () {
			wheels=transform.GetComponentsInChildren<WheelCollider>();
		audioclip=(AudioClip)Resources.Load("sounds/CoinGrab", typeof(AudioClip));
			groundtouched=false;
			currentwaypoint=0;
	}

	void Update()
	{
	

		if (Constants.Isgameover == false && Constants.Isgamestarted) {
			if(groundtouched==false){
			foreach (WheelCollider wheel in wheels) {

				// Only hits within 10 units below a wheel count. groundtouched latches on the first Ground
				// hit and is never cleared.
				if (Physics.Raycast (wheel.transform.position, -Vector3.up, out hit, 10f) && hit.collider.tag == "Ground") {
					groundtouch.color=Color.red;
					groundtouch.text="Yes";
					groundtouched=true;
				
					break;
				}

				
			}
			}
			
			//**timer


			time_offset =Time.timeSinceLevelLoad - start_time;
			
			timer.text=Mathf.Round(time_offset).ToString()+"  Sec";
		}	else {
			
			// Until the game starts, start_time follows the level clock, so the timer reads 0 at
			// the start; after game over time_offset stops updating.
			start_time=Time.timeSinceLevelLoad;
		}
		
	}

	void OnTriggerEnter (Collider collider)
	{

		// Only the current point counts; touching any other point does nothing.
		if(Constants.Isgameover==false && collider.gameObject == points[currentwaypoint].gameObject){

			points[currentwaypoint].gameObject.SetActive(false);
			GetComponent<AudioSource>().PlayOneShot(audioclip);
			currentwaypoint++;
			if(currentwaypoint>=points.Length)
			{

				GameObject.Find("Main Camera").GetComponent<GameManger>().GameOverMessage(groundtouched,Mathf.Round(time_offset));
			
			}
			else{
			points[currentwaypoint].gameObject.SetActive(true);
			}
		
		}

		
	}
}

/*
 * Drives a lead car at full throttle along a waypoint list. Each frame it measures the floored
 * distance to the player and keeps the maximum. The readout turns white at 26 or less, red from 27
 * to 30, and keeps its colour from 31 to 36. Beyond 36 the game ends as a failure; reaching the
 * last waypoint ends it as a success, and both report the maximum distance.
 */
using UnityEngine;
using UnityEngine.UI;
public class GangsterPath : MonoBehaviour {
	public Transform[] point;
	private RCCCarControllerV2 vehiclecontrol;
	private int currentindex;
	private float steerinput;
	public bool Isreached;
	public  Transform player;
	public Text maxdistance;
	public  Text distance;
	float distanceinmeter;
	float maxdistancemeter;
	private ScoreManager scoremanager;

	void Start () {
		vehiclecontrol=transform.GetComponent<RCCCarControllerV2>();
		currentindex=0;
		scoremanager=new ScoreManager ();
		maxdistancemeter=0;
	}
	void Update () {if(Constants.Isgamestarted)	if(Constants.Isgameover==false){	
		if(Isreached==false){
			MoveNextWaypoint ();
		}
		else{
			vehiclecontrol.mobileHandbrake=true;
		}
			distanceinmeter=Mathf.Floor(Vector3.Distance(transform.position,player.position));
		if(distanceinmeter>maxdistancemeter){
			maxdistancemeter=distanceinmeter;
		}
		if(distanceinmeter<=26f){
			distance.color=Color.white;
		}
			else if(distanceinmeter<=30f){
				distance.color=Color.red;
			}
			else if(distanceinmeter>36f){

				Isreached=true;
				GameObject.Find("Main Camera").GetComponent<GameManger>().GameOverMessage(false,maxdistancemeter);
			}
			distance.text=distanceinmeter.ToString();
			maxdistance.text=maxdistancemeter.ToString();
			
		}
	}
	
	void MoveNextWaypoint() {
		Vector3 relpos=transform.InverseTransformPoint(new Vector3(point[currentindex].position.x,transform.position.y,point[currentindex].position.z));
		steerinput=relpos.x/relpos.magnitude;
		vehiclecontrol.steerInput=steerinput;
			vehiclecontrol.motorInput=1f;	

		if (relpos.magnitude < 15) {
			currentindex++;
			if (currentindex >= point.Length) {
				
				// Isreached stops further MoveNextWaypoint calls, so currentindex, now equal to
				// point.Length, is never used as an index.
				Isreached=true;
				GameObject.Find("Main Camera").GetComponent<GameManger>().GameOverMessage(true,maxdistancemeter);
			}
		}
	}
	
}

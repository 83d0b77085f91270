/*
 * Tracks one car's checkpoint and lap progress from trigger hits and ranks it against other cars.
 * A trigger counts only if its name is the next checkpoint number. Passing the last checkpoint
 * either starts a new lap or, on the final lap, sets iscompleted. For the Player-tagged car it
 * also moves the highlighted marker, the first child of a waypoint, and ends the game.
 */
using UnityEngine;
using UnityEngine.UI;
public class LapManager : MonoBehaviour {


	public int TotalLaps;
	public Transform[] TotalWaypoints;
	public int CurrentWaypointnumber;
	public GameObject CurrentWaypoint;
	public bool iscompleted;
	public int CurrentLap=1;
	public Text LapsNumber;
	private	AudioClip starsound;
	void Start () {
				
		CurrentWaypoint =TotalWaypoints [CurrentWaypointnumber].gameObject;		
		
		starsound=(AudioClip)Resources.Load("sounds/CoinGrab", typeof(AudioClip));

	}
	void Update () {
		if (LapsNumber) {
			LapsNumber.text=CurrentLap.ToString()+" / "+TotalLaps;
		}
	}
	void OnTriggerEnter (Collider collider)
	{
		
		// Names run from "1" to the waypoint count: with 4 waypoints and CurrentWaypointnumber 3,
		// only "4" matches, and it finishes the lap.
		if (collider.name == (CurrentWaypointnumber + 1).ToString ()) {
			if(GetComponent<AudioSource>())
				GetComponent<AudioSource>().PlayOneShot(starsound);
		



				if (TotalWaypoints.Length - 1 == CurrentWaypointnumber) {
						if (CurrentLap == TotalLaps) {
								iscompleted = true;
				if(gameObject.tag=="Player"){
										GameObject.Find("Main Camera").GetComponent<GameManger>().GameOverMessage(true,PlayerPrefs.GetInt("Position"));
										CurrentWaypointnumber=0;
										Constants.Isgameover=true;}
						}
						else {
								CurrentLap ++;
				if(gameObject.tag=="Player")
					TotalWaypoints [CurrentWaypointnumber].GetChild(0).gameObject.SetActive(false);
								CurrentWaypointnumber = 0;
				if(gameObject.tag=="Player")
					TotalWaypoints [CurrentWaypointnumber].GetChild(0).gameObject.SetActive(true);
						}

				} else {
			if(gameObject.tag=="Player")
							TotalWaypoints [CurrentWaypointnumber].GetChild(0).gameObject.SetActive(false);
							CurrentWaypointnumber ++;
			if(gameObject.tag=="Player")
							TotalWaypoints [CurrentWaypointnumber].GetChild(0).gameObject.SetActive(true);

				}

				CurrentWaypoint = TotalWaypoints [CurrentWaypointnumber].gameObject;

	



		
				}
				
		}
	public float RelativeDistance () {
		return (transform.position - TotalWaypoints [CurrentWaypointnumber].position).magnitude;
		}





	/// <summary>
	/// Returns a 1-based position by counting the other cars ahead: any finished car, one on a
	/// higher lap, one on a higher waypoint number in the same lap, or one on the same waypoint at
	/// an equal or smaller distance. Example: one finished rival, one a waypoint ahead and one
	/// farther away gives 3.
	/// </summary>
	public int CompareDistanceToOthers (LapManager[] laps) {
		int positionindex = 1;
		for (int i=0; i<laps.Length; i++) {
			if (laps [i] != this) {
				if (laps [i].iscompleted==false) {
					if (laps [i].CurrentLap==CurrentLap) {
						if (CurrentWaypointnumber==laps[i].CurrentWaypointnumber) {
							if (RelativeDistance () < laps[i].RelativeDistance ()) 
								continue;								
							else
								positionindex ++;
						}
						else {
							if (CurrentWaypointnumber>laps[i].CurrentWaypointnumber)
								continue;
							else if (CurrentWaypointnumber<laps[i].CurrentWaypointnumber) 
								positionindex ++;
							else
								positionindex ++;
						}
					}
					else {
						if (laps[i].CurrentLap<CurrentLap)
							continue;
						else
							positionindex ++;
					}

				}
				else
				positionindex ++;
			}
		}
	
		return positionindex;


	}






}

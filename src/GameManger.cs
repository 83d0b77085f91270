/*
 * Owns the level's menus and result screen. Start resets the static game flags, time scale and
 * volume, loads sound clips and maps the scene index to a level index. Mission scripts end play by
 * calling GameOverMessage with a success flag and a score. It hides the controls, shows the result
 * dialog, sets Isgameover and handbrakes every car. It then grades the result into one to three
 * stars by the level's mission type, animates the stars and keeps the best count in PlayerPrefs
 * under "Stars" plus the level index, which the level selection screen reads back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameManger : MonoBehaviour
{
    public GameObject Controls;
	public GameObject rightcontrolmanager;
	public GameObject levelmessages;
    public GameObject GameOverdialog;
	public GameObject pauseDialog;
	public Transform[] stars;
	public  Transform[] messages;
	AudioClip Win;
	AudioClip starsound;
	AudioClip click;
	private ScoreManager scoremanager;
	int missionstars;
	int currentlevel;
	string resultmessage;
    
    void Start()
    {	
		if(Application.platform == RuntimePlatform.Android)
		{
		
			adstest.Instance.CacheLeadbolt();
		}
	
		Constants.Isgameover = false;
		Constants.Isgamestarted = false;
        // Time scale and listener volume are global and survive scene loads, and Pause_click sets
        // both to 0, so they are restored here.
        Time.timeScale = 1;
		AudioListener.volume=1f;
	
		scoremanager = new ScoreManager ();
		// Scene index 2 is level 0. LevelSelection loads scene n+1 for selection n, so selection 1
		// gives scene 2 and index 0, the same n-1 index it uses for the objective text.
		currentlevel=Application.loadedLevel-2;
		Win = (AudioClip)Resources.Load("sounds/win", typeof(AudioClip));
		starsound=(AudioClip)Resources.Load("sounds/CoinGrab", typeof(AudioClip));
		click=(AudioClip)Resources.Load("sounds/ButtonClick", typeof(AudioClip));
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Ignored after game over. Besides showing the pause dialog, it hides both control panels,
	/// mutes audio and sets time scale to 0, which also halts physics and any WaitForSeconds.
	/// </summary>
	public void Pause_click()
	{	if(Constants.Isgameover==false){
		GetComponent<AudioSource>().PlayOneShot(click);

	
		pauseDialog.SetActive (true);
			Controls.SetActive(false);
			rightcontrolmanager.SetActive (false);
			adstest.Instance.ShowChartboost();
			AudioListener.volume =0f;		
            Time.timeScale = 0;
		
		
		}
		
	}

	public void Main_menuClick(){
	Application.LoadLevel(0);
		
	}

	public void Restart_Click(){
		StartCoroutine(adstest.Instance.ShowLeadboltInterstitial());
		Application.LoadLevel(Application.loadedLevel);
	}
	/// <summary>
	/// Value is the mission's success flag and Score its number: race position, distance, time or
	/// item count, depending on the caller. Each mission-type block below sets missionstars and
	/// resultmessage; only the block matching the level's single type runs.
	/// </summary>
	public void GameOverMessage(bool Value,double Score) {
		 adstest.Instance.Show_Admob_InterstitialAd();
		
		
		Controls.SetActive(false);
		CreateCameraAffect();
		  rightcontrolmanager.SetActive(false);

		GameOverdialog.SetActive(true);
		CreateMessages();

		Constants.Isgameover=true;
		GetComponent<AudioSource>().PlayOneShot(Win);
        // Every car in the scene, player and AI alike, is stopped with its handbrake.
        RCCCarControllerV2[] allCars = UnityEngine.Object.FindObjectsOfType(typeof(RCCCarControllerV2)) as RCCCarControllerV2[];
		foreach(RCCCarControllerV2 car in allCars)
		{
			
			car.mobileHandbrake=true;
		}
		
		
		// Score here is the finishing position, so lower is better. Example with MaxScore 1 and
		// minScore 3: position 1 gives 3 stars, 2 or 3 gives 2, and 4 gives 1 with the fail
		// message.
		if (ScoreManager.levelManager [currentlevel].missontype == Properties.MissonType.SoloRace) {

						if (Value.Equals (true)) {
								// SoloRace: 3 stars for an exact MaxScore, 2 at or below
								// minScore, otherwise 1.
								if (Score == ScoreManager.levelManager [currentlevel].MaxScore) {
										
										missionstars = 3;
										resultmessage = ScoreManager.levelManager [currentlevel].missonachivemessage;		
								} else
								if (Score <= ScoreManager.levelManager [currentlevel].minScore) {
										missionstars = 2;
										resultmessage = ScoreManager.levelManager [currentlevel].missonpassmessage;		
								} else {
										missionstars = 1;
										resultmessage = ScoreManager.levelManager [currentlevel].missionfailmessage;
								}

									levelmessages.GetComponent<Text> ().text = resultmessage + "\nYour Position is :" + Score ;
									StartCoroutine (StarsDelay ());

						} else {

								levelmessages.GetComponent<Text> ().text = ScoreManager.levelManager [currentlevel].missionfailmessage;
						}
		// If Value is false, missionstars keeps its previous value, 0 on first use. Only a count
		// above the saved one is stored.
		PlayerPrefs.SetInt("Stars"+currentlevel,System.Math.Max(missionstars,PlayerPrefs.GetInt("Stars"+currentlevel)));
		}
		// Score is the greatest distance reached, graded by thresholds: at most MaxScore earns 3
		// stars, at most minScore 2, anything larger 1.
		if (ScoreManager.levelManager [currentlevel].missontype == Properties.MissonType.GangsterChase) {
			
			if (Value.Equals (true)) {
				if (Score <=  ScoreManager.levelManager [currentlevel].MaxScore) {
					
					missionstars = 3;
					resultmessage = ScoreManager.levelManager [currentlevel].missonachivemessage;		
				} else
				if (Score <= ScoreManager.levelManager [currentlevel].minScore) {
					missionstars = 2;
					resultmessage = ScoreManager.levelManager [currentlevel].missonpassmessage;		
				} else {
					missionstars = 1;
					resultmessage = ScoreManager.levelManager [currentlevel].missionfailmessage;
				}
				
				levelmessages.GetComponent<Text> ().text = resultmessage + "\nYour MaxDistance is :" + Score ;
				StartCoroutine (StarsDelay ());
				
			} else {
				
				// On failure only the message is shown; no stars are animated.
				levelmessages.GetComponent<Text> ().text = ScoreManager.levelManager [currentlevel].missionfailmessage + "\nYour MaxDistance is :" + Score ;
			}
			PlayerPrefs.SetInt("Stars"+currentlevel,System.Math.Max(missionstars,PlayerPrefs.GetInt("Stars"+currentlevel)));
		}
		// Exact matches only: 3 stars when the ball count equals MaxScore, 2 when it equals
		// minScore, otherwise 1, still with the pass message.
		if (ScoreManager.levelManager [currentlevel].missontype == Properties.MissonType.Tennisballs) {
			
			if (Value.Equals (true)) {
				if (Score == ScoreManager.levelManager [currentlevel].MaxScore) {
					
					missionstars = 3;
					resultmessage = ScoreManager.levelManager [currentlevel].missonachivemessage;		
				} else
				if (Score == ScoreManager.levelManager [currentlevel].minScore) {
					missionstars = 2;
					resultmessage = ScoreManager.levelManager [currentlevel].missonpassmessage;		
				} else {
					missionstars = 1;
					resultmessage = ScoreManager.levelManager [currentlevel].missonpassmessage;
				}
				
				levelmessages.GetComponent<Text> ().text = resultmessage + "\nYour tennis balls are" + Score ;
				StartCoroutine (StarsDelay ());
				
			} else {
				
				levelmessages.GetComponent<Text> ().text = ScoreManager.levelManager [currentlevel].missionfailmessage + "\nYour tennis balls are :" + Score ;
			}
			PlayerPrefs.SetInt("Stars"+currentlevel,System.Math.Max(missionstars,PlayerPrefs.GetInt("Stars"+currentlevel)));
		}if (ScoreManager.levelManager [currentlevel].missontype == Properties.MissonType.Boxes) {
			
			// Boxes uses the same exact-match grading as Tennisballs.
			if (Value.Equals (true)) {
				if (Score == ScoreManager.levelManager [currentlevel].MaxScore) {
					
					missionstars = 3;
					resultmessage = ScoreManager.levelManager [currentlevel].missonachivemessage;		
				} else
				if (Score == ScoreManager.levelManager [currentlevel].minScore) {
					missionstars = 2;
					resultmessage = ScoreManager.levelManager [currentlevel].missonpassmessage;		
				} else {
					missionstars = 1;
					resultmessage = ScoreManager.levelManager [currentlevel].missonpassmessage;
				}
				
				levelmessages.GetComponent<Text> ().text = resultmessage + "\nYour Boxes are" + Score ;
				StartCoroutine (StarsDelay ());
				
			} else {
				
				levelmessages.GetComponent<Text> ().text = ScoreManager.levelManager [currentlevel].missionfailmessage + "\nYour boxes are :" + Score ;
			}
			PlayerPrefs.SetInt("Stars"+currentlevel,System.Math.Max(missionstars,PlayerPrefs.GetInt("Stars"+currentlevel)));
		}if (ScoreManager.levelManager [currentlevel].missontype == Properties.MissonType.MonsterChase) {
			
			// Graded like GangsterChase: a smaller distance earns more stars.
			if (Value.Equals (true)) {
				if (Score <= ScoreManager.levelManager [currentlevel].MaxScore) {
					
					missionstars = 3;
					resultmessage = ScoreManager.levelManager [currentlevel].missonachivemessage;		
				} else
				if (Score <= ScoreManager.levelManager [currentlevel].minScore) {
					missionstars = 2;
					resultmessage = ScoreManager.levelManager [currentlevel].missonpassmessage;		
				} else {
					missionstars = 1;
					resultmessage = ScoreManager.levelManager [currentlevel].missionfailmessage;
				}
				
				levelmessages.GetComponent<Text> ().text = resultmessage + "\nYour MaxDistance is :" + Score ;
				StartCoroutine (StarsDelay ());
				
			} else {
				
				levelmessages.GetComponent<Text> ().text = ScoreManager.levelManager [currentlevel].missionfailmessage + "\nYour MaxDistance is :" + Score ;
			}
			PlayerPrefs.SetInt("Stars"+currentlevel,System.Math.Max(missionstars,PlayerPrefs.GetInt("Stars"+currentlevel)));
		}
		// Here the flag is inverted. False (no wheel over ground, as FreeTrack reports it) grades
		// time into 3, 2 or 1 stars, while true caps the result at 2. Example with MaxScore 60: a
		// 55-second run gives 3 stars without ground contact and 2 with it.
		if (ScoreManager.levelManager [currentlevel].missontype == Properties.MissonType.GroundRace) {
			
			if (!Value.Equals (true)) {
				if (Score <=  ScoreManager.levelManager [currentlevel].MaxScore) {
					
					missionstars = 3;
					resultmessage = ScoreManager.levelManager [currentlevel].missonachivemessage;		
				} else
				if (Score <= ScoreManager.levelManager [currentlevel].minScore) {
					missionstars = 2;
					resultmessage = ScoreManager.levelManager [currentlevel].missonpassmessage;		
				} else {
					missionstars = 1;
					resultmessage = ScoreManager.levelManager [currentlevel].missionfailmessage;
				}
				
				levelmessages.GetComponent<Text> ().text = resultmessage + "\nYour time is :" + Score ;
				StartCoroutine (StarsDelay ());
				
			} else {
				if (Score <=  ScoreManager.levelManager [currentlevel].MaxScore) {
					
					missionstars = 2;
					resultmessage = ScoreManager.levelManager [currentlevel].missonachivemessage;		
				}

				else {
					missionstars = 1;
					resultmessage = ScoreManager.levelManager [currentlevel].missonpassmessage;
				}
				
				levelmessages.GetComponent<Text> ().text = resultmessage + "\nYour time is :" + Score ;
				StartCoroutine (StarsDelay ());
			}
			PlayerPrefs.SetInt("Stars"+currentlevel,System.Math.Max(missionstars,PlayerPrefs.GetInt("Stars"+currentlevel)));
		}
	}
	

	void CreateCameraAffect () {
	
	}
	void CreateMessages(){
		
		// Fills the three criteria lines from the level's entries; messages needs at least three
		// elements.
		messages[0].GetComponent<Text>().text = ScoreManager.missonscores[currentlevel].message1+" "+ScoreManager.levelManager[currentlevel].MaxScore;
		messages[1].GetComponent<Text>().text = ScoreManager.missonscores[currentlevel].message2+" "+ScoreManager.levelManager[currentlevel].minScore;
		messages[2].GetComponent<Text>().text = ScoreManager.missonscores[currentlevel].message3+" ";
		
	}
	/// <summary>
	/// Reveals stars[0] to stars[missionstars-1] one at a time, 0.3 seconds apart, each with a
	/// sound; for 2 stars they appear at 0.3 and 0.6 seconds. The waits use scaled time.
	/// </summary>
	IEnumerator StarsDelay(){
		
		int t = 0;
	
		while (missionstars > t) {
			
			yield return new WaitForSeconds(0.3f);
			
			stars[t].gameObject.SetActive(true);
			GetComponent<AudioSource>().PlayOneShot(starsound);
			t++;
		}
		
		yield return null;
	}
	
}

/*
 * Runs the level-selection screen. Start lights each button's earned star icons from PlayerPrefs,
 * and Load_selected stores the chosen number. Go shows that level's objectives, and Loadlevel
 * starts loading its scene asynchronously while Update drives the progress bar.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour {
	public Transform[] button;
	public Transform Objective;
	public Transform loading;
	public Text[] messages;
	public Text objective;
	public AudioClip click;
	private ScoreManager scoremanager;
	private int currentlevel;
	public Slider loadingbar;
	private AsyncOperation synctask;
	void Start () {
		AudioListener.volume =1f;
		scoremanager = new ScoreManager ();
		loadingbar.value=0;
		scoremanager.Init ();
		adstest.Instance.Show_startApp ();
		for(int i=0; i<button.Length; i++){
			int starcount=PlayerPrefs.GetInt("Stars"+i);
			// The first starcount children of button i are its star icons, keyed by the same
			// "Stars" index that GameManger writes.
			for(int t=0;t<starcount;t++){
		button[i].GetChild(t).transform.gameObject.SetActive(true);
			}
		}
		
		
	}
	void Update () {
		if(synctask!=null)
			loadingbar.value = synctask.progress;

	}
	public void Load_selected(int currentlevel){
	this.currentlevel=currentlevel;
	
		GetComponent<AudioSource>().PlayOneShot(click);
	}
	public void Go(){
	CreateMessages();
	
	Objective.gameObject.SetActive(true);
		GetComponent<AudioSource>().PlayOneShot(click);
	}
	
	void CreateMessages () {
	
		// Selections are 1-based while the ScoreManager tables are 0-based, so selection 1 reads
		// entry 0.
		messages[0].GetComponent<Text>().text = ScoreManager.missonscores[currentlevel-1].message1+" "+ScoreManager.levelManager[currentlevel-1].MaxScore;
		messages[1].GetComponent<Text>().text = ScoreManager.missonscores[currentlevel-1].message2+" "+ScoreManager.levelManager[currentlevel-1].minScore;
		messages[2].GetComponent<Text>().text = ScoreManager.missonscores[currentlevel-1].message3+" ";
		objective.text= ScoreManager.levelManager[currentlevel-1].missionobjective;
		
	}
	public void Loadlevel(){
		GetComponent<AudioSource>().PlayOneShot(click);
		
		loading.gameObject.SetActive (true);	

		 adstest.Instance.Show_Admob_InterstitialAd();
		
		 // Loads scene currentlevel+1: selection 1 loads scene 2.
		 synctask= Application.LoadLevelAsync(currentlevel+1);
	}
}

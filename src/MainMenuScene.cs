/*
 * Drives the main menu. On Android it first sets up the ad networks through the shared adstest
 * singleton. Each menu button plays the click sound before it acts: loading the game scene,
 * opening a store page, toggling the exit dialog or quitting. Video ads alternate between two
 * networks from one call to the next by flipping a flag saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

using AppTrackerUnitySDK;
using ChartboostSDK;
using UnityEngine.Advertisements;




public class MainMenuScene : MonoBehaviour {

	/// <summary>
	/// Static, so the value survives scene loads; SetMainMenu sets it to true.
	/// </summary>
	public static bool IsgameStarted =false;
	public GameObject Play;
	public GameObject Exit;
	public Camera ControllerCamera;
	private RaycastHit hit;
	public AudioClip click;
	public GameObject ExitDialoge;
	public GameObject Yes,No;
	bool isActive;
	public Image  spriterenderer;
	public Color mainColor;
	public Color secondcolor;
	public GameObject Mainmenu,MoreApps;

	// Use this for initialization
	void Start () {
		// The ad SDK setup runs only on Android, but the color defaults and the video ad request
		// below run on every platform.
		if (Application.platform == RuntimePlatform.Android) {
			adstest.Instance.Load_Admob_Banner ();
			adstest.Instance.InitializeUnityAds ();
			adstest.Instance.InitChartboost ();
			adstest.Instance.Show_Admob_Banner ();
			adstest.Instance.Load_Admob_InterstitialAd ();
			adstest.Instance.Init_StartApp ();
			adstest.Instance.InitializeAdColony ();

			adstest.Instance.InitLeadbolt ();
		}

		mainColor = new Color(1,1,1);
		secondcolor = new Color (1,1,1,0.6f);
		ShowVideoAd ();
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	   
	public void MoreAppsLink(){
		GetComponent<AudioSource>().PlayOneShot(click);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void Playbutton(){
		GetComponent<AudioSource>().PlayOneShot(click);
		// Loads the scene at build index 1 from the menu.
		Application.LoadLevel (1);
	}
	void Exitbutton()
	{
		ExitDialoge.SetActive (true);
		isActive = true;
		GetComponent<AudioSource> ().PlayOneShot (click);
	}
	
	public void Onyesclick()
	{
		GetComponent<AudioSource> ().PlayOneShot (click);
		Application.Quit ();
	}
	void On_noClick()
	{
		isActive = false;
		GetComponent<AudioSource> ().PlayOneShot (click);
		ExitDialoge.SetActive (false);
		
	}

	public void Button_Rateus(){
		GetComponent<AudioSource> ().PlayOneShot (click);
		Application.OpenURL ("market://details?id=com.example.offroad.racing");
	}


	#region SetMainMenu
	void ShowVideoAd()
	{

		// A missing key reads as 0, so the first call shows a Unity ad and saves 1. The next call
		// sees 1, shows an AdColony ad and saves 0. Both coroutines wait until their ad is ready.
		if (PlayerPrefs.GetInt ("Adsflag") == 0) {
			PlayerPrefs.SetInt("Adsflag",1);
			StartCoroutine(adstest.Instance.displayunityads());
		} else {
			PlayerPrefs.SetInt ("Adsflag", 0);
			StartCoroutine(adstest.Instance.DisplayColonyAds());
		}
	}
	/// <summary>
	/// Marks the game as started, hides the image and asks for the next video ad in the
	/// alternation.
	/// </summary>
	void SetMainMenu()
	{
		IsgameStarted = true;
		spriterenderer.material.color =  new Color (1,1,1,1);
		spriterenderer.gameObject.SetActive (false);

		ShowVideoAd ();
	}

	#endregion
}

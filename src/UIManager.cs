/*
 * Drives the race HUD and its screen flow. A static reference lets other scripts reach the live
 * instance. Two seconds after start, it looks up two scene cameras for switching. Escape toggles
 * between the main screen and the pause menu, but not while a fail or complete panel is showing.
 * Nitrous and brake buttons set static flags on other classes, and both end-of-level methods add
 * the coins collected to the saved total before showing their panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

	
	public Text timer,lap;
	public Camera[] allCam;
	public int camIndex;
	public GameObject inner,mainCam;
	public GameObject firstStop,blackscr,mainscr,pausemenu,lvlfail,lvlcomplete,deadscreen;
	public Text coins,nitrous,distancetxt;
	public Text coinEnd,DistanceEnd,Best;
	public GameObject distneedle;
	/// <summary>
	/// Set in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static UIManager UM;
	// Use this for initialization
	void Start () 
	{
		allCam = new Camera[2];
		if(Application.loadedLevelName =="highWayGameplay")
		{
			// The first-stop panel appears after two seconds, and only in this scene.
			Invoke("First",2);
		}
		GamePlayController.isGameEnded = false;
		UM = this;
		// Until this delayed lookup runs, both camera slots are null, and cameraChange returns
		// early.
		Invoke ("find_cam",2);
	}
	void find_cam()
	{
	    inner = GameObject.Find("inner");
		mainCam = GameObject.Find("Main Camera");
		allCam[0] = mainCam.GetComponent<Camera>();
		allCam[1] = inner.GetComponent<Camera>();


	}
	public void First()
	{
		
		firstStop.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape is ignored once the fail or complete panel is active, so neither end screen can
		// be closed with it.
		if(Input.GetKeyDown(KeyCode.Escape) && (  !lvlfail.activeInHierarchy && !lvlcomplete.activeInHierarchy))
		{
			if(mainscr.activeInHierarchy)
			{
				gamePause();
			}
			else
			{
				Resume();
			}
		}
	}
	public void cameraChange()
	{
		print (camIndex);
		Debug.Log("changing");
		if(!allCam[1])
			return;
		camIndex++;
		// With two cameras the index cycles 0, 1, 0. From 1 it becomes 2 and wraps to 0, so the
		// main camera is enabled and the inner one disabled.
		if(camIndex>1)
		{
			camIndex = 0;
		}
		
		foreach (Camera cam in allCam) 
		{
			if(cam == allCam[camIndex])
			{
				cam.enabled =true;
			}
			else
			{
				cam.enabled = false;
			}
			
		}
	}
	public void NosOn()
	{
		NitrousIndicator.Static.isNitrousOn = true;
		Camera.main.GetComponent<MotionBlur>().enabled = true;
		SoundManager.SM.booston = true;
		SoundManager.SM.SoundsChk();
	}
	public void NosOFF()
	{
		SoundManager.SM.booston = false;
		NitrousIndicator.Static.isNitrousOn = false;
		Camera.main.GetComponent<MotionBlur>().enabled = false;
		// The speed multiplier is reset to 1 here when boost ends.
		playerBIKEControl.isDoubleSpeed = 1;
		SoundManager.SM.SoundsChk();
		
	}
	public void BreakON()
	{
		UIControl.isBrakesOn = true;
	}
	public void breakOFF()
	{
		UIControl.isBrakesOn = false;
	}
	
	public void gamePause()
	{
		SoundManager.SM.mute();
		AdsManager.Instance.ShowUnityAddAndHeyzapp();
		AdsManager.Instance.ShowBannerAtTop();
		SoundManager.SM.buttonClick();
		pausemenu.SetActive(true);
		mainscr.SetActive(false);
		// A time scale of 0 freezes time-scaled motion, but Update still runs, so Escape can still
		// resume.
		Time.timeScale = 0;
	}
	public void Resume()
	{
		SoundManager.SM.unmute();
		AdsManager.Instance.HideBanner();
		SoundManager.SM.buttonClick();
		pausemenu.SetActive(false);
		mainscr.SetActive(true);
		Time.timeScale = 1;
	}
	public void menu()
	{
		SoundManager.SM.buttonClick();
		Time.timeScale = 1;
		// The time scale is restored first so the loaded scene (index 1) does not start frozen.
		Application.LoadLevel(1);
	}
	public void Restart()
	{
		SoundManager.SM.unmute();
		Time.timeScale = 1;

		SoundManager.SM.buttonClick();
		AdsManager.Instance.HideBanner();
		Application.LoadLevel(Application.loadedLevel);

	}
	public void GOLVL()
	{
		// The flag is set before menu() loads the scene, so the new scene can read it.
		bikeSelect.FromLVL = true;

		menu ();

	}
	
	public void levelCompleted()
	{
		SoundManager.SM.mute();
		// Example: a saved total of 100 plus 25 coins collected stores 125.
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins",0) +GamePlayController.collectedCoinsCounts);
		mainscr.SetActive(false);
		lvlfail.SetActive(false);
		lvlcomplete.SetActive(true);
		AdsManager.Instance.ShowUnityAdmobApplovin();
		AdsManager.Instance.ShowBannerAtTop();
		SoundManager.SM.mute();
	}
	
	public void levelFail()
	{
		bikeSelect.counter = bikeSelect.counter +1;
		AdsManager.Instance.ShowBannerAtTop();
		// The ad call runs 0.8 seconds after the fail panel is set up.
		Invoke ("ad",0.8f);
		SoundManager.SM.mute();
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins",0) +GamePlayController.collectedCoinsCounts);
		mainscr.SetActive(false);
		lvlfail.SetActive(true);
	}
	public void ad()
	{
		AdsManager.Instance.ShowHeyzappAmob();
		
	}
}

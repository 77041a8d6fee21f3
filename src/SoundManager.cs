/*
 * Plays game sound effects and music, gated by two stored PlayerPrefs switches: "Sounds" for
 * effects and boost, "BG" for music and traffic, each read as on when unset. Start publishes the
 * instance as SM and applies both settings. Other scripts call the one-shot methods, which play on
 * AS at volume 0.7.
 */
using UnityEngine;


public class SoundManager:MonoBehaviour {
	public AudioSource BGM,AS,boost,traffic;
	public AudioClip Coins,pickup,crash,button,breaks;
	/// <summary>
	/// Set only in Start, so it stays null for anyone reading it before then.
	/// </summary>
	public static SoundManager SM;
	public bool booston,muteON;

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		SM=this;
		unmute ();
		// Runs after unmute so the stored settings decide the final mute state of every source.
		SoundsChk ();
	}
	void Update()
	{
		// Checked every frame, so boost follows booston and the Sounds setting without separate
		// calls.
		if (PlayerPrefs.GetInt ("Sounds", 1) == 1) {
			if (booston) {
				boost.mute = false;
			} else if (boost) {
				boost.mute = true;
			}
		} else if (boost) {
			boost.mute = true;
		}
	}
	public void CoinPick()
	{
		if (PlayerPrefs.GetInt ("Sounds", 1) == 1)
			AS.PlayOneShot(Coins, 0.7f);
	}
	public void pickUpSound()
	{
		if (PlayerPrefs.GetInt ("Sounds", 1) == 1)
			AS.PlayOneShot(pickup, 0.7f);
			
	}
	public void BikeCrash()
	{
		if (PlayerPrefs.GetInt ("Sounds", 1) == 1)
			AS.PlayOneShot(crash, 0.7f);
	}
	public void buttonClick()
	{
		if (PlayerPrefs.GetInt ("Sounds", 1) == 1)
			AS.PlayOneShot(button, 0.7f);
	}
	public void ApplyBreak()
	{
		if (PlayerPrefs.GetInt ("Sounds", 1) == 1)
			AS.PlayOneShot(breaks, 0.7f);
	}

	public void mute()
	{
		// Does nothing while BG is 0, leaving music muted and muteON unchanged.
		if (PlayerPrefs.GetInt ("BG",1)==1) {
			BGM.mute = true;
			if(traffic)
				traffic.mute=true;
			muteON = true;
		}
	}
	public void unmute()
	{
		if (PlayerPrefs.GetInt ("BG",1)==1) {
			BGM.mute = false;
			if(traffic)
				traffic.mute=false;
			muteON = false;
		}
	}
	public void SoundsChk()
	{
		if (PlayerPrefs.GetInt ("BG",1) == 0) {
			BGM.mute = true;
			if(traffic)
				traffic.mute=true;
				
		} else {
			if(traffic)
				traffic.mute=false;
			BGM.mute=false;
		}

		if (PlayerPrefs.GetInt ("Sounds", 1) == 1) {
			AS.mute = false;
		} else if (PlayerPrefs.GetInt ("Sounds", 1) == 0) {
			AS.mute = true;
		}
	}
}

/*
 * Runs the main menu with Unity's immediate-mode GUI: a title, a play button that loads scene 2, a
 * more-apps link, a share button and a sound toggle, with Escape toggling a quit dialog in their
 * place. Start turns the MusicOn and SoundOn preferences into "True" or "False", and Update then
 * mirrors SoundOn into the global listener volume each frame. As in Menu, static press flags with
 * Time.time deadlines make OnGUI overdraw an enlarged copy of a clicked button for 0.1 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class Menu0 : MonoBehaviour {

	Texture2D mainMenuBtnBG;
	Texture missionBtn, helpBtn, helpText, startBtn, instructionBG, backText, texShare, texApp,
	texTitle;
	public Texture musicOnText, musicOffText, texSoundOn, texSoundOff;
	/// <summary>
	/// Static press flags read by OnGUI; each is raised by its button and cleared by its overlay
	/// method after the deadline.
	/// </summary>
	public static bool playbtn_org, playbtn_1, playbtn_2;
	private float morebtn, sharebtn, playbtnorgn;


	public Texture texBG, title, texQuit;
	private Texture texTryMe, logo;
	public AudioClip buttonClick;
	/// <summary>
	/// Cleared whenever SoundOn is "False", both in Update and when the toggle turns sound off.
	/// </summary>
	public static bool HeliSound;

	bool isQuit;
	public GUISkin mySkin;
	/// <summary>
	/// Screen size is captured once in Start, so layouts using SW and SH do not follow later
	/// resolution or orientation changes.
	/// </summary>
	float SW, SH;

	Rect rectTryMe;
	bool istexTryMe = true;
	public GameObject MenuAudio;

	public static AndroidJavaClass pluginClass;
	public static AndroidJavaObject jObject;
    public static int chk = 1;
    /// <summary>
    /// Static, so it stays false after the first Start and later menu loads skip the block.
    /// </summary>
    private static bool isMenuAds = true;
	void Start()
    {
		SW = Screen.width; SH = Screen.height;
		rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
        if (isMenuAds)
        {
            isMenuAds = false;
        }

		// This menu drives volume from SoundOn, while Menu uses MusicOn.
		if (PlayerPrefs.GetString ("SoundOn") == "False")
			AudioListener.volume = 0;
		else
			AudioListener.volume = 1;
		
		if (PlayerPrefs.GetString ("SoundOn") == "True") { 

		}
		
		if (Application.platform != RuntimePlatform.WindowsEditor) {

		}
		
		// Normalises the preference: anything but "False", including a missing key, is saved as
		// "True", so a first launch starts with music and sound on.
		if (PlayerPrefs.GetString ("MusicOn") == "False"){

			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
		}
		else{
			
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();}
		
		
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
			
		} else{
			
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
		
		
	}
	
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
		{

			// Escape flips the flag, so a second press closes the quit dialog.
			isQuit = !(isQuit);

		}	
		if (PlayerPrefs.GetString ("SoundOn") == "False")
			AudioListener.volume = 0;
		else
			AudioListener.volume = 1;
		
		if (PlayerPrefs.GetString ("SoundOn") == "False"){
			
			HeliSound = false;
		}
	}
	
	void OnGUI()
	{
		GUI.skin = mySkin;
		
		// Drawn in both states at 0.7 of screen width, with height equal to width * 313/837; at
		// 1920 px wide that is 1344 by about 502.6.
		GUI.DrawTexture(new Rect((SW -SW*0.7f)/2, (SH*0.00251f), SW*0.7f, SW*0.7f*313/837), title);
		
		if(isQuit ==false)
		{
			/******************* PLAY BUTTON***************************************/
			if (GUI.Button(new Rect(SW*0.11f,(SH/(1.2f) - Screen.height*0.0002f)/2,Screen.height * 0.35f, Screen.height * 0.35f), string.Empty, mySkin.customStyles[1]))
			{
				playbtn_org = true;
				playbtnorgn = Time.time + 0.1f;
				
				if (PlayerPrefs.GetString ("SoundOn") == "False")
					AudioListener.volume = 0;
				else
					AudioListener.volume = 1;
				
				StartCoroutine(Load());
				Application.LoadLevel(2);
				// The click sound plays after the load request, and only when SoundOn is exactly
				// "True".
				if (PlayerPrefs.GetString("SoundOn")=="True"){
					audio.PlayOneShot(buttonClick, 2);
				}
			}
			
			/* *****************************PLAY BUTTON***************************************/
			
			/******************* MORE APPS***************************************/
			if (GUI.Button(new Rect((SW/4 - Screen.height*0.2f)/2 + SW/1.27f,(SH/(1.2f) - Screen.height*0.0577f)/2,Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, mySkin.customStyles[2]))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
				playbtn_1 = true;
                morebtn = Time.time + 0.1f;
				
				if (PlayerPrefs.GetString("SoundOn")=="True"){
					
					audio.PlayOneShot(buttonClick, 2);
				}
				
			}
			/* *****************MORE APPS***************************************/
			
			/******************* *************************************** share************************/
			if (GUI.Button(new Rect((SW/4 - Screen.height*0.2f)/2 + SW/1.27f,(SH/2 - Screen.height*0.9f)/2 + SH/3,Screen.height * 0.2f, Screen.height * 0.2f),string.Empty, mySkin.customStyles[12]))
			{
				playbtn_2 = true;
				sharebtn = Time.time + 0.1f;
				// Unlike the other buttons, this plays the click without checking SoundOn; with
				// SoundOn "False", Update has already set the listener volume to 0.
				audio.PlayOneShot(buttonClick, 2);
				// The share title and store link are handed to SocialNetworks.ShareURL.
				SocialNetworks.ShareURL("Helicopter Air Strike 2015", "https://play.google.com/store/apps/details?id=com.example.helicopter.commando.air.action");
			}
			
			if (playbtn_1)
				morebtnfun();
			
			
			if (playbtn_2)
				sharebtnfun();
			
			if (playbtn_org)
				playbtnfun();
			
			
			
			/********************************************** SOUND**********************************/
			if (PlayerPrefs.GetString("SoundOn") == "True"){
				
				if (GUI.Button(new Rect((SW/4 - Screen.height*0.2f)/2 + SW/1.27f,(SH/2 - Screen.height*0.22f)/2 + SH/2,Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, mySkin.customStyles[5])){
					PlayerPrefs.SetString("SoundOn", "False");
					HeliSound = false;
					PlayerPrefs.Save();
				}
			}else{
				
				if(GUI.Button(new Rect((SW/4 - Screen.height*0.2f)/2 + SW/1.27f,(SH/2 - Screen.height*0.22f)/2 + SH/2,Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, mySkin.customStyles[6]))
				{
					
					audio.PlayOneShot(buttonClick, 2);
					PlayerPrefs.SetString("SoundOn", "True");
					PlayerPrefs.Save();
				}
			}
			
			
		}
		else{
			
			// Quit dialog: a full-screen background, then texQuit at 0.45 of width with height
			// equal to width * 382/540; style 3 quits the app and style 4 closes the dialog.
			GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
			GUI.DrawTexture(new Rect((SW -SW*0.45f)/2, (SH - SW*0.45f*382/540)/2, SW*0.45f, SW*0.45f*382/540), texQuit);
			
			
			
			if(GUI.Button(new Rect((SW/2 - SH*0.17f)/1.2f, SH*0.55f, SH*0.17f, SH*0.17f), string.Empty, mySkin.customStyles[3]))
				Application.Quit();
			if(GUI.Button(new Rect((SW/2 - SH*0.17f)/1.2f+ SW/4.2f, SH*0.55f, SH*0.17f, SH*0.17f), string.Empty, mySkin.customStyles[4]))
				isQuit = false;
			
			
		}
		
		
		
	}
	
	
	public void LoadMyResources()
	{
		
	}
	
	
	public void morebtnfun()
	{
		
		
		// Enlarged copy: 0.21 instead of 0.2 of height, with x and y pulled back by 0.45% and 1.5%
		// of their values; the click result is ignored.
		GUI.Button(new Rect((SW/4 - Screen.height*0.2f)/2 + SW/1.27f - 0.0045f * ((SW/4 - Screen.height*0.2f)/2 + SW/1.27f),(SH/(1.2f) - Screen.height*0.0577f)/2 - 0.015f * ((SH/(1.2f) - Screen.height*0.0577f)/2), Screen.height * 0.21f, Screen.height * 0.21f), string.Empty, mySkin.customStyles[2]);
		if (Time.time > morebtn)
		{
			playbtn_1 = false;
		}
	}
	
	public void sharebtnfun()
	{
		
		GUI.Button(new Rect((SW/4 - Screen.height*0.2f)/2 + SW/1.27f - 0.0045f * ((SW/4 - Screen.height*0.2f)/2 + SW/1.27f),(SH/2 - Screen.height*0.9f)/2 + SH/3 - 0.035f * ((SH/2 - Screen.height*0.9f)/2 + SH/3),Screen.height * 0.21f, Screen.height * 0.21f), string.Empty, mySkin.customStyles[12]);
		// The flag clears on the first call after sharebtn, which the click set to Time.time +
		// 0.1.
		if (Time.time > sharebtn)
		{
			playbtn_2 = false;
		}
	}
	
	public void playbtnfun()
	{
		GUI.Button(new Rect(SW*0.105f,(SH/(1.2f) - Screen.height*0.0002f)/2 - 0.005f *((SH/(1.2f) - Screen.height*0.0002f)/2), Screen.height * 0.36f, Screen.height * 0.36f), string.Empty, mySkin.customStyles[1]);
		if (Time.time > playbtnorgn)
		{
			playbtn_org = false;
		}
	}
	
	public IEnumerator Load()
	{
		// Same as Menu.Load: starts the large activity indicator and ends on a later frame.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
	
}

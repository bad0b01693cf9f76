/*
 * Draws a level-select grid with Unity's immediate-mode GUI: a back button, four level slots in
 * the top row and four always-locked slots below. Level 1 is always open; slots 2 to 4 open only
 * when their PlayerPrefs unlock keys hold the expected number, otherwise a locked style with an
 * empty click handler is drawn. A click writes the chosen level to "levelno" and loads a scene by
 * build index, while static press flags plus Time.time deadlines make OnGUI overdraw a slightly
 * larger copy of the pressed button for a moment. Escape or the back button leads to scene 1, and
 * Update applies the MusicOn preference to the global listener volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class Menu : MonoBehaviour {

    /// <summary>
    /// Filled by LoadMyResources from Resources by asset name; each stays null when the asset is
    /// missing or is not a texture.
    /// </summary>
    Texture2D mainMenuBtnBG;
	Texture missionBtn, helpBtn, helpText, startBtn, instructionBG, backText, musicOnText, musicOffText, texShare, texApp, texSoundOn, texSoundOff, texTitle, texBG, texQuit;
    public Texture texMenu;

    /// <summary>
    /// Time.time deadlines for the press overlays: click time plus 0.1 s for back and 0.05 s for
    /// the level buttons.
    /// </summary>
    private float backbtn, firstbtn, secondbtn, thirdbtn;
     /// <summary>
     /// Static, so the flags are shared by every Menu instance and keep their values across scene
     /// loads; OnGUI draws the matching overlay while one is set.
     /// </summary>
     public static bool playbtn_3, playbtn_4, playbtn_5;

    public   AudioClip buttonClick, HeliSound;

	/// <summary>
	/// Set once by Escape; from then on OnGUI draws no buttons and requests scene 1 on each call.
	/// </summary>
	bool isQuit;
	public GUISkin mySkin;
	float SW, SH;
	Rect rectTryMe;
	bool istexTryMe = true;

	Texture texTryMe;
	public GameObject MenuAudio;

	public static AndroidJavaClass pluginClass;
	public static AndroidJavaObject jObject;

	void Start(){
		// Captured once; the layout in this class reads Screen.width and Screen.height directly.
		SW = Screen.width; SH = Screen.height;
		// Square of side 0.256 * height in the bottom-left corner: on a 1080 px tall screen it is
		// 276.48 px wide at y = 803.52.
		rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
		// Only the exact string "True" starts the repeat, with the first call immediately and then
		// one every 22 s.
		if (PlayerPrefs.GetString("SoundOn")=="True") {
			InvokeRepeating("HeliSoundOn", 0, 22);
		}

		if(Application.platform != RuntimePlatform.WindowsEditor)
		{
		}

		LoadMyResources ();
	}
	
	void HeliSoundOn(){
		// Checked on each call, so switching sound off silences later calls while the
		// InvokeRepeating keeps running.
		if (PlayerPrefs.GetString ("SoundOn") == "True") { 
			audio.PlayOneShot (HeliSound, 2);
		}
	}

	void Update(){

		// The isQuit guard makes only the first Escape start the indicator coroutine.
		if (isQuit == false && Input.GetKeyDown(KeyCode.Escape))
		{
			isQuit = true;
			StartCoroutine(Load());
		}

		// Any value other than "True" or "False", such as an unset key, leaves the volume
		// unchanged.
		if(PlayerPrefs.GetString("MusicOn")=="True")
			AudioListener.volume = 1;
		if(PlayerPrefs.GetString("MusicOn")=="False")
			AudioListener.volume = 0;
	}
	
	void OnGUI()
	{
        // customStyles indices pick the art: 13 for back, 8 to 11 for levels 1 to 4, and 7 for
        // locked slots.
        GUI.skin = mySkin;

        if (isQuit == false)
		{
	       /********************************** Back btn **************************************/
            if (GUI.Button(new Rect(Screen.width * 0.034f, Screen.height * 0.06f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[13]))
            {
                // Back press: start the indicator, raise the overlay flag for 0.1 s and request
                // scene 1.
                StartCoroutine(Load());

                playbtn_3 = true;
                backbtn = Time.time + 0.1f;
                Application.LoadLevel(1);
            }
            /********************************** Back btn End **************************************/


            /********************************** 1 button **************************************/
            if (GUI.Button(new Rect(Screen.width * 0.13f, Screen.height * 0.28f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[8]))
            {
                // Level 1 has no unlock check; it stores levelno 1 and loads scene 3.
                playbtn_4 = true;
                firstbtn = Time.time + 0.05f;
                PlayerPrefs.SetInt("levelno", 1);
                Application.LoadLevel(3);
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    audio.PlayOneShot(buttonClick, 2f);
                }
                StartCoroutine(Load());

          
		}
            /********************************** 1 button End **************************************/
           
            /********************************** 2 button **************************************/              
             if (PlayerPrefs.GetInt("levelno_2") == 2)
				{
                    // The button is 0.12 * width on both sides, so it stays square: 230.4 px on a
                    // 1920 px wide screen.
                    if (GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.28f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[9]))
                    {
						playbtn_5 = true;
						secondbtn = Time.time + 0.05f;
						
						PlayerPrefs.SetInt("levelno", 2);
						PlayerPrefs.SetInt("levelno_2", 2);
						if (PlayerPrefs.GetString("SoundOn") == "True"){
						audio.PlayOneShot(buttonClick, 2f);
						}
						StartCoroutine(Load());
						Application.LoadLevel(4);
				  }
				}
                else
                {
                    // Locked slot: the same rectangle with style 7 and an empty body, so the click
                    // is consumed and nothing happens.
                    if (GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.28f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[7]))
                    { }
                }
            /********************************** 2 button End **************************************/
			
			/********************************** 3 button **************************************/              
				if (PlayerPrefs.GetInt("levelno_3") == 3){
                    // Unlocking works as for slot 2, with key levelno_3 and value 3; levels 3 and
                    // 4 both load scene 5, and level 2 loads scene 4.
                    if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.28f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[10]))
                    {
                        PlayerPrefs.SetInt("levelno", 3);
                        PlayerPrefs.SetInt("levelno_4", 5);
                        if (PlayerPrefs.GetString("SoundOn") == "True")
                        {
                            audio.PlayOneShot(buttonClick, 2f);
                        }
                        StartCoroutine(Load());
                        Application.LoadLevel(5);
                   }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.28f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[7]))
                    { }
                }
            /********************************** 3 button End **************************************/
			
			/********************************** 4 button **************************************/
				if (PlayerPrefs.GetInt("levelno_4") == 4){
                    // This slot writes no levelno and raises no overlay flag, so levelno keeps
                    // whatever value was last stored.
                    if (GUI.Button(new Rect(Screen.width * 0.76f, Screen.height * 0.28f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[11]))
                    {
						if (PlayerPrefs.GetString("SoundOn") == "True"){
						audio.PlayOneShot(buttonClick, 2f);
						}
						StartCoroutine(Load());
						Application.LoadLevel(5);
					}
				}
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.76f, Screen.height * 0.28f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[7]))
                    { }
                }
            /********************************** 4 button End **************************************/
			
			

            /********************************** 5 button **************************************/
                if (GUI.Button(new Rect(Screen.width * 0.13f, Screen.height * 0.57f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[7]))
                {
                   
                }
            /********************************** 5 button End **************************************/
             /********************************** 6 button **************************************/
                if (GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.57f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[7]))
                {
                   
                }
            /********************************** 6 button End **************************************/
             /********************************** 7 button **************************************/
                if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[7]))
                {
                    
                }
            /********************************** 7 button End **************************************/
             /********************************** 8 button **************************************/
                if (GUI.Button(new Rect(Screen.width * 0.76f, Screen.height * 0.57f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, mySkin.customStyles[7]))
                {
                    
                }
            /********************************** 8 button End **************************************/
			
			
			


    /***********************************Button Events*********************************************************************************/
            if (playbtn_3 == true)
                backbtnfun();
            // The overlays are drawn after the real buttons so they appear on top; each clears its
            // own flag once its deadline passes.
            if (playbtn_4 == true)
                firstbtnfun();
            if (playbtn_5 == true)
                secondbtnfun();
        }
        else
        {
		// Escape path: reached on every OnGUI call after isQuit is set, so the coroutine is
		// started again each time until the scene changes.
		StartCoroutine(Load());
            Application.LoadLevel(1);
        }
	}

    /********************************** Button Function Define *******************************************************/
    public void backbtnfun()
    {
        // Pressed look: 0.13 instead of 0.12 of width, moved up and left so it grows around the
        // original; the returned click is ignored.
        GUI.Button(new Rect(Screen.width * 0.029f, Screen.height * 0.0535f, Screen.width * 0.13f, Screen.width * 0.13f), string.Empty, mySkin.customStyles[13]);
        // Example: a back click at Time.time 10.00 sets backbtn to 10.10, so the first OnGUI call
        // after 10.10 clears the flag.
        if (Time.time > backbtn)
        {
            playbtn_3 = false;
        }
    }
    public void firstbtnfun()
    {
        GUI.Button(new Rect(Screen.width * 0.125f, Screen.height * 0.275f, Screen.width * 0.13f, Screen.width * 0.13f), string.Empty, mySkin.customStyles[8]);
        if (Time.time > firstbtn)
        {
            playbtn_4 = false;
        }
    }
    public void secondbtnfun()
    {
        GUI.Button(new Rect(Screen.width * 0.335f, Screen.height * 0.275f, Screen.width * 0.13f, Screen.width * 0.13f), string.Empty, mySkin.customStyles[9]);
        if (Time.time > secondbtn)
        {
            playbtn_5 = false;
        }
    }
    /********************************** Button Function End *******************************************************/

	public void LoadMyResources()
	{
        // Resources.Load finds assets by name under any Resources folder; the as cast turns a
        // wrong type into null rather than throwing.
        mainMenuBtnBG = Resources.Load("buttonsBg", typeof(Texture2D)) as Texture2D;
        missionBtn = Resources.Load("Play_Btn", typeof(Texture)) as Texture;
        helpBtn = Resources.Load("helpBtn", typeof(Texture)) as Texture;
        helpText = Resources.Load("HelpScreen", typeof(Texture)) as Texture;
        instructionBG = Resources.Load("instructionBG", typeof(Texture)) as Texture;
        musicOnText = Resources.Load("Music_On_Btn", typeof(Texture)) as Texture;
        musicOffText = Resources.Load("Music_Off_Btn", typeof(Texture)) as Texture;
        texShare = Resources.Load("Share_Btn", typeof(Texture)) as Texture;
        texApp = Resources.Load("more_apps_btn", typeof(Texture)) as Texture;
        texSoundOn = Resources.Load("Sound_On_Btn", typeof(Texture)) as Texture;
        texSoundOff = Resources.Load("Sound_Off_Btn", typeof(Texture)) as Texture;
        texTitle = Resources.Load("texTitle", typeof(Texture)) as Texture;
        texBG = Resources.Load("texBG", typeof(Texture)) as Texture;
        texQuit = Resources.Load("texQuit", typeof(Texture)) as Texture;

        texTryMe = Resources.Load("texTryMe", typeof(Texture)) as Texture;
    }
	
    public IEnumerator Load()
    {
        // Shows the large Android activity indicator; nothing here stops it.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        // A zero-second wait still suspends once, so the coroutine finishes on a later frame.
        yield return new WaitForSeconds(0);

    }
	
	
}

/*
 * Runs the main menu with immediate-mode GUI: a main screen with title, play, share, more-games
 * and sound buttons, a level-select grid, and a quit dialog opened with the Escape key. Start and
 * Update keep the AudioListener volume and this object's AudioSource in step with the SoundOn and
 * MusicOn player preferences, which Start normalizes and the sound toggle rewrites. OnGUI picks
 * the view from isQuit, chkforlevel and mainscreen, and these static flags outlive scene loads. A
 * pressed button sets a flag and a Time.time deadline slightly ahead, and the matching *btnfun
 * method draws a resized copy over it until that deadline passes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu_helicopter_Desert_Action : MonoBehaviour
{
	
	private Texture2D mainMenuBtnBG;
	private Texture missionBtn;
	private Texture helpBtn;
	private Texture helpText;
	private Texture startBtn;
	private Texture instructionBG;
	private Texture backText;
	public Texture musicOnText;
	public Texture musicOffText;
	private Texture texShare;
	private Texture texApp;
	public Texture texSoundOn;
	public Texture texSoundOff;
	private Texture texTitle;
	public Texture texBG;
	/// <summary>
	/// Press-highlight deadlines in Time.time seconds: a press at 3.00 with a 0.1 offset keeps its
	/// overlay drawn until Time.time exceeds 3.10.
	/// </summary>
	private float morebtn = 0.0f;
	private float sharebtn = 0.0f;
	private float backbtn = 0.0f;
	private float firstbtn = 0.0f;
	private float secondbtn = 0.0f;
	private float thirdbtn = 0.0f;
	public Texture texQuit;
	private Texture texTryMe;
	public Texture title;
	public Texture texMenu;
	public AudioClip buttonClick;
	public AudioClip HeliSound1;
	/// <summary>
	/// Static, so its value follows the SoundOn preference for the whole process and survives scene
	/// loads.
	/// </summary>
	[System.NonSerialized]
	public static bool HeliSound = false;
	/// <summary>
	/// When true, OnGUI shows level select instead of the main screen; it is set by the play button
	/// or by a returnfrommenu preference of 1 in Update.
	/// </summary>
	[System.NonSerialized]
	public static bool chkforlevel = false;
	/// <summary>
	/// Highlight flags paired with deadlines: playbtn_1 with morebtn, playbtn_2 with sharebtn,
	/// playbtn_3 with backbtn, playbtn_4 with firstbtn, playbtn_5 with secondbtn, playbtn_10 with
	/// thirdbtn.
	/// </summary>
	private bool playbtn_1 = false;
	private bool playbtn_10 = false;
	private bool playbtn_2 = false;
	private bool playbtn_3 = false;
	private bool playbtn_4 = false;
	private bool playbtn_5 = false;
	/// <summary>
	/// Set by Escape on the main screen; the quit dialog draws only when both this and isQuit are
	/// true.
	/// </summary>
	[System.NonSerialized]
	public static bool mainscreen = false;
	[System.NonSerialized]
	public static bool playbtn_org = false;
	[System.NonSerialized]
	public static int chk = 1;
	private float playbtnorgn = 0.0f;
	[System.NonSerialized]
	private static bool isMenuAds = true;
	/// <summary>
	/// While true, neither menu draws, and the quit dialog appears only if mainscreen is also set.
	/// </summary>
	private bool isQuit = false;
	public GUISkin mySkin;
	private float SW;
	private float SH;
	private Rect rectTryMe;
	private bool istexTryMe;
	public GameObject MenuAudio;
	
	[System.NonSerialized]
	public static AndroidJavaClass pluginClass;
	[System.NonSerialized]
	public static AndroidJavaObject jObject;
	
	public virtual void Start()
{
		SW = Screen.width;
		SH = Screen.height;
		rectTryMe = new Rect(0f, (Screen.height - (Screen.height*0.256f)), (Screen.height*0.256f), (Screen.height*0.256f));
		morebtn = 0.0f;
		sharebtn = 0.0f;
		backbtn = 0.0f;
		firstbtn = 0.0f;
		secondbtn = 0.0f;
		thirdbtn = 0.0f;		
		playbtn_1 = false;
		playbtn_10 = false;
		playbtn_2 = false;
		playbtn_3 = false;
		playbtn_4 = false;
		playbtn_5 = false;
		mainscreen = false;
		// The highlight deadlines compare against Time.time, which stops advancing at a time scale
		// of zero, so overlays would never clear.
		Time.timeScale = 1;
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
		}
		// Only an exact "True" or "False" changes the AudioSource; with the key unset neither
		// branch runs and the source keeps its scene state until Update sees the normalized value.
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			HeliSound = true;
			GetComponent<AudioSource>().enabled = true;
		}
		else if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			HeliSound = false;
			GetComponent<AudioSource>().enabled = false;
		}
		
		// Anything other than an exact "False", including an unset key, is saved as "True", so
		// every later check sees one of two values.
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		// Static, so after the first Start it stays false for later loads of this scene in the
		// same run.
		if(isMenuAds) isMenuAds = false;
}

public virtual void HeilSoundFunction()
{
	// Plays the clip once on top of whatever the source is already playing.
	GetComponent<AudioSource>().PlayOneShot(HeliSound1);
}

public virtual void Update()
{
		if(PlayerPrefs.GetInt("returnfrommenu") == 1)
		{
			chkforlevel = true;
		}
		// Escape first toggles isQuit; on the main screen this opens the quit dialog through
		// mainscreen.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			GetComponent<AudioSource>().Play();
			isQuit = !isQuit;
			if(!chkforlevel)
			{
				if(!mainscreen)
			    {
				    mainscreen=true;
				
			    }
			}
			  // Runs after the block above, so from level select the second toggle cancels the
			  // first: Escape returns to the main screen without the dialog and leaves mainscreen
			  // unchanged.
			  if(chkforlevel)
			  {
				  PlayerPrefs.SetInt("returnfrommenu",0);
				  chkforlevel = false;
				  isQuit = !isQuit;
			  }
		}
		// Reapplied every frame, so a toggle written in OnGUI takes effect on the next Update.
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			AudioListener.volume=0;
		}
		else
		{
			AudioListener.volume=1;
		}
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			HeliSound = true;
			GetComponent<AudioSource>().enabled = true;
		}
		else if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			HeliSound = false;
			GetComponent<AudioSource>().enabled = false;
		}
		// Runs after the SoundOn block, so MusicOn decides whether the AudioSource is enabled,
		// while SoundOn alone sets the listener volume.
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			GetComponent<AudioSource>().enabled = true;
		}
		else if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			GetComponent<AudioSource>().enabled = false;
		}
}

public virtual void OnGUI()
{
		GUI.skin = mySkin;
		// Three views: main screen (not quitting, no level select), level select (not quitting,
		// chkforlevel), quit dialog (isQuit and mainscreen); with isQuit true and mainscreen false
		// nothing draws.
		if(!isQuit)
		{
			if(!chkforlevel)
			{
				// Height keeps the texture's 604 by 196 proportions: at SW 1280 the title is 896
				// wide and about 290.8 high.
				GUI.DrawTexture(new Rect((SW - SW*0.70f)/2, SH*0.03f, SW*0.70f, (SW*0.70f*196/604)),  title);
				// All of this layout uses SW and SH, which Start captured once.
				// Screen.height is read live, so the two can disagree after a resolution change.
				if(GUI.Button(new Rect(((SW/4 - Screen.height*0.3f)/2 + SW/1.27f), (Screen.height*0.2f), (Screen.height*0.25f), (Screen.height*0.2f)),string.Empty,mySkin.customStyles[12]))
				{
					if(PlayerPrefs.GetString("SoundOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick,1);
					playbtn_2 = true;
					sharebtn = (Time.time + 0.1f);
					SocialNetworks.ShareURL("Helicopter Air Strike 2015","https://play.google.com/store/apps/details?id=com.example.helicopter.commando.air.action");
				}
				// Play switches to level select by setting chkforlevel; its overlay is drawn
				// through playbtn_org.
				if(GUI.Button(new Rect((SW*0.11f), (SH/1.2f - (Screen.height*0.0002f))/2, (Screen.height*0.35f), (Screen.height*0.3f)),string.Empty,mySkin.customStyles[1]))
				{
					playbtn_org = true;
					playbtnorgn = (Time.time + 0.1f);
					mainscreen = false;
					if(PlayerPrefs.GetString("SoundOn") == "False")
					{
						AudioListener.volume=0;
					}
					else
					{
						AudioListener.volume=1;
					}
					chkforlevel = true;
					GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
				}
				if(GUI.Button(new Rect(((SW/4 - Screen.height*0.3f)/2 + SW/1.27f), (Screen.height*0.4f), (Screen.height*0.25f), (Screen.height*0.2f)),string.Empty,mySkin.customStyles[2]))
				{
			   		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
					playbtn_1 = true;
					morebtn = (Time.time + 0.1f);
					if(PlayerPrefs.GetString("SoundOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick,1);
				}
				// Overlays are drawn after the real buttons, so IMGUI paints them on top.
				if(playbtn_1)
				{
					morebtnfun();
				}
				
				if(playbtn_2)
				{
					sharebtnfun();
				}
				if(playbtn_org)
				{
					playbtnfun();
				}
				// The toggle shows style 5 while sound is on and style 6 while off; each click
				// saves the opposite value.
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					if(GUI.Button(new Rect(((SW/4 - Screen.height*0.3f)/2 + SW/1.27f), ((SH/2 - Screen.height*0.3f)/2 + SH/2), (Screen.height*0.25f), (Screen.height*0.2f)),string.Empty,mySkin.customStyles[5]))
					{
						PlayerPrefs.SetString("SoundOn","False");
						HeliSound = false;
						PlayerPrefs.Save();
					}
				}
				else
				{
					if(GUI.Button(new Rect(((SW/4 - Screen.height*0.3f)/2 + SW/1.27f), ((SH/2 - Screen.height*0.3f)/2 + SH/2), (Screen.height*0.25f), (Screen.height*0.2f)),string.Empty,mySkin.customStyles[6]))
					{
						GetComponent<AudioSource>().PlayOneShot(buttonClick,1);
						PlayerPrefs.SetString("SoundOn","True");
						PlayerPrefs.Save();
					}
				}
			}
			else
			{
				// Back clears returnfrommenu as well as chkforlevel, otherwise Update would set
				// chkforlevel again on the next frame.
				if(GUI.Button(new Rect(Screen.width*0.034f, Screen.height*0.05f, Screen.width*0.15f, Screen.width*0.12f),string.Empty,mySkin.customStyles[13]))
				{
					playbtn_3 = true;
					backbtn = (Time.time + 0.1f);
					PlayerPrefs.SetInt("returnfrommenu",0);
					chkforlevel = false;
				}
				
				
				// Level 1 is always open; levelno stores the chosen level and levelno_4 is saved
				// alongside before loading.
				if(GUI.Button(new Rect(Screen.width*0.13f, Screen.height*0.28f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[8]))
				{
					PlayerPrefs.SetInt("levelno",1);
					Application.LoadLevel("Level1");
					PlayerPrefs.SetInt("levelno_4",4);
					if(PlayerPrefs.GetString("SoundOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick,1);
					playbtn_4 = true;
					firstbtn = (Time.time + 0.05f);
					StartCoroutine(Load());
				}
				
					// Levels 2, 3 and 4 unlock only when levelno_2 is 2, levelno_3 is 3 and
					// levelno_5 is 5; otherwise a style 7 button with no action stands in.
					if(PlayerPrefs.GetInt("levelno_2") == 2)
					{
						if(GUI.Button(new Rect(Screen.width*0.34f, Screen.height*0.28f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[9]))
						{
							playbtn_5 = true;
							secondbtn = (Time.time + 0.05f);
							PlayerPrefs.SetInt("levelno",2);
							PlayerPrefs.SetInt("levelno_4",4);
							if(PlayerPrefs.GetString("SoundOn") == "True")
							GetComponent<AudioSource>().PlayOneShot(buttonClick,1);
							StartCoroutine(Load());
							Application.LoadLevel("Level2");
						}
					}
					else
					{
						if(GUI.Button(new Rect(Screen.width*0.34f, Screen.height*0.28f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[7]))
						{
						}
					}
					if(PlayerPrefs.GetInt("levelno_3") == 3)
					{
						if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.28f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[10]))
						{
							playbtn_10 = true;
							thirdbtn = (Time.time + 0.05f);
							PlayerPrefs.SetInt("levelno",2);
							PlayerPrefs.SetInt("levelno_3",3);
							PlayerPrefs.SetInt("levelno_4",5);
							if(PlayerPrefs.GetString("SoundOn") == "True")
							GetComponent<AudioSource>().PlayOneShot(buttonClick,1);
							StartCoroutine(Load());
							Application.LoadLevel("Level3");
						}
					}
					else
					{
						if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.28f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[7]))
						{
						}
					}
					if(PlayerPrefs.GetInt("levelno_5") == 5)
					{
						if(GUI.Button(new Rect(Screen.width*0.76f, Screen.height*0.28f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[11]))
						{
							PlayerPrefs.SetInt("levelno",2);
							PlayerPrefs.SetInt("levelno_3",3);
							PlayerPrefs.SetInt("levelno_4",6);
							if(PlayerPrefs.GetString("SoundOn") == "True")
							GetComponent<AudioSource>().PlayOneShot(buttonClick,1);
							StartCoroutine(Load());
							Application.LoadLevel("Level4");
						}
					}
					else
					{
						if(GUI.Button(new Rect(Screen.width*0.76f, Screen.height*0.28f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[7]))
						{
						}
					}
					// The bottom row is four style 7 buttons whose clicks do nothing.
					if(GUI.Button(new Rect(Screen.width*0.13f, Screen.height*0.57f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[7]))
					{
					}
					if(GUI.Button(new Rect(Screen.width*0.34f, Screen.height*0.57f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[7]))
					{
					}
					if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.57f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[7]))
					{
					}
					if(GUI.Button(new Rect(Screen.width*0.76f, Screen.height*0.57f, Screen.width*0.12f, Screen.width*0.12f),string.Empty,mySkin.customStyles[7]))
					{
					}
			}
			// Checked outside the main and level-select split, so a back-press overlay keeps
			// drawing for its 0.1 s after the view has already switched to the main screen.
			if(playbtn_3)
			{
				backbtnfun();
			}
			if(playbtn_4)
			{
				firstbtnfun();
			}
			if(playbtn_5)
			{
				secondbtnfun();
			}
			if(playbtn_10)
			{
				thirdbtnfun();
			}
		}
		else if(mainscreen)
		{
			// Stopped on every GUI pass while the dialog shows; the No button restarts it.
			GetComponent<AudioSource>().Stop();
			GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
			// Panel is 0.45 of the width, keeps 540 by 382 proportions and is centred on both
			// axes.
			GUI.DrawTexture( new Rect((SW - SW*0.45f)/2, (SH - SW*0.45f*382/540)/2, SW*0.45f, (SW*0.45f*382/540)), texQuit);
			
		if(GUI.Button(new Rect((((SW/2 - SH*0.17f)/1.2f)), SH*0.55f, SH*0.17f, SH*0.17f),string.Empty,mySkin.customStyles[3]))
		{
			Application.Quit ();
		}
		// No closes the dialog and toggles isQuit back, returning to the main screen.
		if(GUI.Button(new Rect((((SW/2 - SH*0.17f)/1.2f) + SW/4.2f), SH*0.55f, SH*0.17f, SH*0.17f),string.Empty,mySkin.customStyles[4]))
		{
			mainscreen=false;
			GetComponent<AudioSource>().Play();
			isQuit = !isQuit;
		}
   }
}

public virtual void morebtnfun()
{
		// Only draws the overlay; the button result is ignored, so clicking it does nothing.
		GUI.Button(new Rect((((SW/4 - Screen.height*0.2f)/2 + SW/1.27f) - (0.0045f * (((SW/4 - Screen.height*0.2f)/2 + SW/1.27f)))), (((SH/1.2f - Screen.height*0.0577f)/2) - (0.015f * ((SH/1.2f - Screen.height*0.0577f)/2))), (Screen.height*0.21f), (Screen.height*0.21f)),string.Empty,mySkin.customStyles[2]);
		// Once Time.time passes the deadline the flag clears and OnGUI stops calling this.
		if(Time.time > morebtn)
		{
			playbtn_1 = false;
		}
}

public virtual void sharebtnfun()
{
		GUI.Button(new Rect((((SW/4 - Screen.height*0.2f)/2 + SW/1.27f) - (0.0045f * (((SW/4 - Screen.height*0.2f)/2 + SW/1.27f)))), (((SH/2 - Screen.height*0.9f)/2 + SH/3) - (0.035f * ((SH/2 - Screen.height*0.9f)/2 + SH/3))), (Screen.height*0.21f), (Screen.height*0.21f)),string.Empty,mySkin.customStyles[12]);
		if(Time.time > sharebtn)
		{
			playbtn_2 = false;
		}
}

public virtual void backbtnfun()
{
		// Back overlay is a 0.13-width square, against the 0.15 by 0.12 of the real button.
		GUI.Button(new Rect(Screen.width*0.029f, Screen.height*0.05f, Screen.width*0.13f, Screen.width*0.13f),string.Empty,mySkin.customStyles[13]);
		if(Time.time > backbtn)
		{
			playbtn_3 = false;
		}
}

public virtual void firstbtnfun()
{
		// Level overlays sit 0.005 width and height up-left of their 0.12 buttons and are 0.13
		// square.
		GUI.Button(new Rect(Screen.width*0.125f, Screen.height*0.275f, Screen.width*0.13f, Screen.width*0.13f),string.Empty,mySkin.customStyles[8]);
		if(Time.time > firstbtn)
		{
			playbtn_4 = false;
		}
}

public virtual void secondbtnfun()
{
		GUI.Button(new Rect(Screen.width*0.335f, Screen.height*0.275f, Screen.width*0.13f, Screen.width*0.13f),string.Empty,mySkin.customStyles[9]);
		if(Time.time > secondbtn)
		{
			playbtn_5 = false;
		}
}

public virtual void thirdbtnfun()
{
		GUI.Button(new Rect(Screen.width*0.545f, Screen.height*0.275f, Screen.width*0.13f, Screen.width*0.13f),string.Empty,mySkin.customStyles[10]);
		if(Time.time > thirdbtn)
		{
			playbtn_10 = false;
		}
}

public virtual void playbtnfun()
{
		// Play overlay is 0.36H square, against the 0.35 by 0.3H of the real button.
		GUI.Button(new Rect((SW*0.105f), ((SH/1.2f - Screen.height*0.0002f)/2 - (0.005f * ((SH/1.2f - Screen.height*0.0002f)/2))), (Screen.height*0.36f), (Screen.height*0.36f)),string.Empty,mySkin.customStyles[1]);
		if(Time.time > playbtnorgn)
		{
			playbtn_org = false;
		}
}

public virtual IEnumerator Load()
{
		// Starts the large platform activity spinner, then yields once and ends.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			yield return new WaitForSeconds(0.0f);
}

public virtual void Main()
{
}

/// <summary>
/// Screen size is read once, in Start: the engine refuses the Screen API in a constructor. The
/// layout does not follow later orientation or resolution changes.
/// </summary>
public Menu_helicopter_Desert_Action()
{
		istexTryMe = true;
}
}

/*
 * Runs the player's side of a touch-screen shooting level in Unity. It reads fire and zoom input,
 * casts a ray from near the screen centre on each shot, and turns what is hit into effects,
 * sounds, score and kill counts. Public static fields such as score, enemycounter, helicounter and
 * the pause and button flags keep their values across a scene load, so Start and the restart, next
 * and menu buttons reset them before loading. OnGUI draws the HUD on each GUI event and compares
 * the kill counts against saved PlayerPrefs level keys to show a level-complete screen. Zero
 * health, or the tracked helicopter reaching its end point, shows the failure screen from OnDeath.
 * A clicked button sets a gamebtn flag with a short deadline, and a pressed-style copy of that
 * button is drawn until Time.time passes the deadline.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using System;

/// <summary>
/// RequireComponent makes Unity add a CharacterController when this script is attached to an object
/// that has none.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class GameManager : MonoBehaviour
{
	public GameObject prefebFireEffect;
	public GameObject armyjeep;
	public GameObject truck;
	public GameObject prefebTerrain;
	public GameObject heliEffectss;
	public GameObject metal;
	public GameObject smoke;
	public GameObject bloodSplash;
	public GameObject wood;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlame;
	public GameObject Regdoll;
	public GameObject LauncherRegdoll;
	public GameObject bloodEffect;
	public GameObject dust;
	public GameObject GunMachine;
	private GameObject fireEffect;
	public GameObject heliAudio;
	public GameObject explosion;
	public GameObject metalEffect;
	public GameObject bloodBG;
	public GameObject smokeEffectpartical;
	public GameObject drumobject;
	public GameObject tanks;
	public GameObject tankss;
	public GameObject dieEffect;
	public GameObject smallexplosion;
	public int enemyHelifire_1;
	/// <summary>
	/// OnColliderHit sets this true when the helicopter on levelno_4 5 or 6 takes its killing hit.
	/// The two upper level-complete tests in OnGUI require it, and their buttons clear it again.
	/// </summary>
	[System.NonSerialized]
	public static bool enemyHelifire_2;
	/// <summary>
	/// Each gamebtn_N flag pairs with a float deadline below, for example gamebtn_4 with
	/// gfourthbtn. While the flag is true, OnGUI or DrawPauseDialog calls the matching btnfun
	/// method, which draws the pressed style over the button.
	/// </summary>
	[System.NonSerialized]
	public static bool gamebtn_1;
	[System.NonSerialized]
	public static bool gamebtn_2;
	[System.NonSerialized]
	public static bool gamebtn_3;
	[System.NonSerialized]
	public static bool gamebtn_4;
	[System.NonSerialized]
	public static bool gamebtn_5;
	[System.NonSerialized]
	public static bool gamebtn_6;
	[System.NonSerialized]
	public static bool gamebtn_7;
	[System.NonSerialized]
	public static bool gamebtn_8;
	[System.NonSerialized]
	public static bool gamebtn_9;
	[System.NonSerialized]
	public static bool gamebtn_10;
	[System.NonSerialized]
	public static bool levelsecondcomplete;
	/// <summary>
	/// These are deadlines in Time.time. A click stores Time.time plus a delay of 0.001 to 0.1 s,
	/// and the matching btnfun method clears its flag on the first call after Time.time passes that
	/// value.
	/// </summary>
	private float gfirstbtn = 0;
	private float gsecondbtn = 0;
	private float gthirdbtn = 0;
	private float gfourthbtn = 0;
	private float gfifthbtn = 0;
	private float gsixbtn = 0;
	private float gsevenbtn = 0;
	private float geightbtn = 0;
	private float gninebtn = 0;
	private float gtenbtn = 0;
	/// <summary>
	/// hitEnemy7 raises u and hitEnemy5 raises w. Together with y and the static t, they select the
	/// kill and score bonus in the OilDrum and OilDrum1 branches of OnColliderHit.
	/// </summary>
	public int y;
	public int w;
	public int u;
	public DateTime date;
	public string text;
	/// <summary>
	/// hitEnemy6 sets this to 1 and Start sets it back to 0. Because it is static, its value
	/// survives a scene reload until Start runs.
	/// </summary>
	[System.NonSerialized]
	public static int t;
	[System.NonSerialized]
	public static int s;
	private Vector2 touchDeltaPosition;
	private int playerGunBurst;
	private int playerGunBurstB;
	private int timeReload = 0;
	private int DFireTime = 0;
	private int countReload = 100;
	public int[] enemyPower;
	/// <summary>
	/// MAX_HEALTH is reset to this value in Start and by the restart, next and menu buttons. It is
	/// also the divisor for the health-bar width in DrawGamePlayGUI.
	/// </summary>
	private float INITIAL_HEALTH = 1000;
	public RaycastHit hit;
	/// <summary>
	/// Update copies this value into currentHealth each frame, so it is the value the health bar
	/// and the zero-health failure test in OnGUI actually see.
	/// </summary>
	[System.NonSerialized]
	public static float MAX_HEALTH = 1000;
	[System.NonSerialized]
	public static bool har;
	[System.NonSerialized]
	public static bool barealhit;
	[System.NonSerialized]
	public static bool barealhit1;
	bool isAds = true;
	bool isadlvl = true;
	int snipperon = 0;
	public bool onebullet = true;
	public bool c = true;
	public bool d = true;
	public bool e = true;
	public bool f = true;
	[System.NonSerialized]
	public static bool isSnipper;
	[System.NonSerialized]
	public static bool isPause;
	private bool isReloadSec;
	private bool istexFire = true;
	bool isAdsPause = true;
	bool isHealthFirstSoundPlay;
	bool isHealthSecondSoundPlay;
	bool isHealthThirdSoundPlay;
	bool isHealthForthSoundPlay;
	private bool isFireButtonTexture;

	public bool isGameOver = true;
	public AudioClip ReloadSound;
	public AudioClip FireSound;
	public AudioClip HeliSound;
	public AudioClip playerBurstSound;
	public AudioClip metalSound;
	public AudioClip shellSound;
	public AudioClip heliHitSound;
	public AudioClip woodSound;
	public AudioClip helidestroySound;
	public AudioClip circleBackSound;
	public AudioClip ctAffirmSound;
	public AudioClip allQuietSound;
	public AudioClip anyoneSeeAnythingSound;
	public AudioClip nothingHappeningOverHereSound;
	public AudioClip ctEnemysSound;
	public AudioClip theresTooManyOfThemSound;
	public AudioClip ctInposSound;
	public AudioClip hit1EnemyDownSound;
	public AudioClip hit2GoodShotCommanderSound;
	public AudioClip hit3WellDoneSound;
	public AudioClip hit4NiceshotSound;
	public AudioClip hit4TheActionsHereSound;
	public AudioClip hit5TheyWontGetAwaySound;
	public AudioClip powerThirtydownOhManSound;
	public AudioClip powerDownFityFireassisSound;
	public AudioClip powerDownSeventySound;
	public AudioClip powerDownNintyblowSound;
	public AudioClip buttonclick;
	public AudioClip explosionSound;
	
	public bool blood1 = false;
	/// <summary>
	/// Screen size is captured once in Start. All GUI rects use these values, so a later
	/// resolution or orientation change is not picked up.
	/// </summary>
	private float SW;
	private float SH;
	public GUISkin guiSkin;
	public Texture texsnipperPointer;
	private Texture texPause;
	public Texture missionFailed;
	public Texture texFire;
	public Texture coin;
	public Texture coin1;
	public Texture texSnipper;
	public Texture targetPointer;
	public Texture clockBG;
	public Texture clockFG;
	private Texture texResume;
	private Texture texRestart;
	private Texture texMenu;
	public Texture texBG;
	public Texture pauseTex;
	private Texture gameoverTex;
	public Texture levelCompleted;
	private Texture blood;
	private Texture nextbutton;
	private Texture nextbutton_hover;
	private Texture previousbutton;
	private Texture previousbutton_hover;
	private Texture ak1;
	private Texture ak2;
	public Texture bk1;
	public Texture bk2;
	public Texture bk3;
	public GUIText texting;
	public GUIText textings;
	public GUIText textingss;
	public GUIText texting_a;
	public GUIText texting_b;
	public GUIText texting_c;
	public GUIText texting_d;
	public GUIText texting_e;
	public GUIText texting_f;
	public GUIText texting_g;
	public GameObject gun1;
	public GameObject gun2;
	public int counter1 = 1;
	private float clockFGMaxWidth;
	private float currentHealth;
	private bool displayLabel;
	public GUIStyle Style;
	public GUIStyle Style_a;
	public GUIStyle Style_b;
	public GUIStyle Style_c;
	private int btnHealthX;
	private int btnHealthY;
	private float btnHealthWidth;
	private float btnHealthHeight;
	public int WEAPON_GUN = 1;
	public int SelWeapon = 1;
	/// <summary>
	/// rectFire and rectZoom are tested against Input.mousePosition and touch positions. Those
	/// positions have their origin at the bottom-left of the screen, unlike the top-left origin of
	/// the GUI rects drawn in OnGUI.
	/// </summary>
	private Rect rectFire;
	private Rect rectZoom;
	[System.NonSerialized]
	public static int score;
	private int bestScore;
	[System.NonSerialized]
	public static int enemycounter;
	[System.NonSerialized]
	public static int helicounter;
	[System.NonSerialized]
	public static int jselect;
	/// <summary>
	/// OnGUI shows the failure screen once heliplayerobj comes within attackDistnew world units of
	/// endpointobj; attackDistnew is 20 by default.
	/// </summary>
	public Transform heliplayerobj;
	public Transform endpointobj;
	public float attackDistnew = 20;
	public bool b1 = true;
	public bool b2;
	public int blinking = 1;
	public CharacterController character;
	public Renderer muzzleFlash_1;
	public Renderer muzzleFlash_2;
	private int m_LastFrameShot = -10;
	public int health = 500;
	public Headbobber script;
	public bool isDeathAds;
	/// <summary>
	/// This hit count is shared by all HeliEnmies targets. HitHeliEnemy kills on the fifth hit and
	/// then resets the count to 0.
	/// </summary>
	public int heliEnemyHealth;
	private bool isEffectStart;
	public GameObject smokeEffect;
	public GameObject heiSmokeEffect;
	[System.NonSerialized]
	public static bool chkGameOver;
	/// <summary>
	/// True while a level-complete or failure screen is up. It hides the gameplay HUD, the
	/// crosshair and the pause button.
	/// </summary>
	public bool chkforgamegui = false;
	[System.NonSerialized]
	public static bool em;
	public int a;
	public float FireRate = 10;
	public float timer;
	public bool soundRestart = false;
	private string textShown = String.Empty;
	/// <summary>
	/// Makes stopp show its ad and DrawPauseDialog create pauseAd only while true, and each of them
	/// sets it false. Only Start and the pause dialog's resume button set it true again.
	/// </summary>
	bool adBool;
	public GUIStyle restart;
	public GUIStyle resume;
	public GUIStyle menu;
	public GUIStyle next;
	private GameObject pauseAd;
	public Rigidbody GOPos;
	public bool useGravity;
		
	/// <summary>
	/// Resets static state by hand, because static fields keep their values when
	/// Application.LoadLevel reloads or changes the scene. It then builds the input rects and sizes
	/// fonts from the screen size captured here.
	/// </summary>
	public void Start()
	{
		SW = Screen.width;
		SH = Screen.height;
		pauseAd = (GameObject)Resources.Load ("adPause", typeof(GameObject));
		
		adBool = true;
		levelsecondcomplete = false;
		snipperon = 0;
		enemyHelifire_1 = 0;
		enemyHelifire_2 = false;
		gamebtn_1 = false;
		gamebtn_2 = false;
		gamebtn_3 = false;
		gamebtn_4 = false;
		gamebtn_5 = false;
		gamebtn_6 = false;
		gamebtn_7 = false;
		gamebtn_8 = false;
		gamebtn_9 = false;
		gamebtn_10 = false;
		gfirstbtn = 0;
		gsecondbtn = 0;
		gthirdbtn = 0;
		gfourthbtn = 0;
		gfifthbtn = 0;
		gsixbtn = 0;
		gsevenbtn = 0;
		geightbtn = 0;
		gninebtn = 0;
		gtenbtn = 0;
		
		soundRestart = false;
		bestScore = PlayerPrefs.GetInt ("bestScore");
		t = 0;
		
		//-------MultiTouch Rect-----------
		rectFire = new Rect (SW*0.85f, SH*0.08f, SW*0.15f, SW*0.15f);
		// On a 1280x720 screen, rectFire covers x 1088 to 1280 and y 57.6 to 249.6 measured from
		// the bottom. That lines up with the fire texture DrawGamePlayGUI draws 504 to 660 pixels
		// from the top. rectZoom spans y 273.6 to 465.6 from the bottom. Both rects use SW for
		// their height, so they stay square.
		rectZoom = new Rect (SW*0.85f, SH*0.38f, SW*0.15f, SW*0.15f);
		gun1.SetActiveRecursively(true);
		gun2.SetActiveRecursively(true);
		texting.fontSize =(int)(Screen.height*0.09f);
		MouseLock.sensitivityX = 2.65f;
		MouseLock.sensitivityY = 2.65f;
		muzzleFlash_1.enabled = false;
		muzzleFlash_2.enabled = false;
		
		// The helicopter loop repeats every 24 s, but only when SoundOn was saved as the string
		// True. HeliSoundOn checks the same setting again on each repeat.
		if (PlayerPrefs.GetString ("SoundOn") == "True")
			InvokeRepeating ("HeliSoundOn", 0, 24);
		isAdsPause = true;
		currentHealth = 100;
		MAX_HEALTH = INITIAL_HEALTH;
		btnHealthWidth = SH*0.332f;
		btnHealthHeight = SH*0.043f;
		btnHealthX = (int)(SH*0.04f);
		btnHealthY = (int)(SH*0.04f);
		
		Invoke ("muzzle_stop",0);
		isadlvl = true;
		isPause = false;
		clockFGMaxWidth= clockFG.width;
		Invoke ("Enemysound",2);
		// Custom style slots 0 to 2 are sized from the screen. At 720 pixels high, slot 0 gets 23
		// and slot 1 gets 37; slot 2 follows the width and gets 25 at 1280, because the int cast
		// truncates 25.6.
		guiSkin.customStyles[0].fontSize = (int)(SH*0.032f);
		guiSkin.customStyles[1].fontSize = (int)(SH*0.052f);
		guiSkin.customStyles[2].fontSize = (int)(SW*0.02f);
	}
	
	public virtual void HeliSoundOn(){
		if (PlayerPrefs.GetString ("SoundOn") == "True")
			audio.PlayOneShot (HeliSound, 1);
	}
	
	public virtual void Enemysound()
	{
	}
	
	public virtual void PlayFirstVoiceSound()
	{
		audio.PlayOneShot(circleBackSound,1);
	}
	
	public virtual void PlaySeconVoiceSound()
	{
		audio.PlayOneShot(ctAffirmSound,1);
	}
	
	public virtual void PlayThirdVoiceSound()
	{
		audio.PlayOneShot(allQuietSound,1);
	}
	
	public virtual void PlayForthVoiceSound()
	{
		audio.PlayOneShot(anyoneSeeAnythingSound,1);
	}
	
	public virtual void PlayFithVoiceSound()
	{
		audio.PlayOneShot(nothingHappeningOverHereSound,1);
		
	}
	
	public virtual void PlaySixthVoiceSound()
	{
		audio.PlayOneShot(ctEnemysSound,1);
	}
	
	/// <summary>
	/// Each frame this handles zoom on touch release, keeps the player at a fixed height, turns the
	/// rocket flag into an explosion, toggles pause on Escape and restarts the message-clear timer.
	/// </summary>
	public virtual void Update()
	{
		// Zoom toggles when a touch inside rectZoom ends or is cancelled, so one tap gives one
		// toggle however long the finger stays down.
		if (Input.touchCount > 0) {
			for (int b = 0; b < Input.touches.Length; b++) {
				if (rectZoom.Contains (Input.touches [b].position)) {
					if (Input.GetTouch (b).phase == TouchPhase.Ended || Input.GetTouch (b).phase == TouchPhase.Canceled) {
						Zoombtns ();
					}
				}
			}
		}
		
		print("Sound"+soundRestart);
		// The object named Player has its local y set back to 7.934039 every frame, whatever moved
		// it.
		var playerHeight  = 7.934039f;
		var playerPosition = GameObject.Find("Player").transform.localPosition;
		playerPosition.y = playerHeight;
		GameObject.Find("Player").transform.localPosition = playerPosition;
		// The static flag is cleared after use, so each time it is set there is one explosion,
		// with its sound 1 s later through Explosion.
		if (LauncherEnemy.isRocketFire == true) {
			explosion.gameObject.SetActive(true);
			explosion.gameObject.particleSystem.Play();
			LauncherEnemy.isRocketFire = false;
			Invoke("Explosion",1);
		}
		// Escape only flips isPause; the actual pause happens in OnGUI, where DrawPauseDialog sets
		// timeScale to 0. Unpausing here restores the guns and timeScale. It cancels the heli loop
		// before restarting it so that only one repeat stays scheduled.
		if (Input.GetKeyDown(KeyCode.Escape))
			
		{isPause = !isPause;
			if(isPause == false)
			{
				gun1.SetActiveRecursively(true);
				gun2.SetActiveRecursively(true);
				Time.timeScale = 1;
				CancelInvoke ("HeliSoundOn");
				InvokeRepeating ("HeliSoundOn", 0, 24);
			}
			
		}
		
		// currentHealth follows MAX_HEALTH every frame, so any 0 written into it by OnGUI lasts
		// only until this line runs again.
		currentHealth = MAX_HEALTH;
		
		// The text is cleared 3.5 seconds after it was last set.
		if (texting.text != textShown) {
			textShown = texting.text;
			CancelInvoke ("texting1");
			Invoke ("texting1",3.5f);
		}
	}
	/// <summary>
	/// Runs through Invoke. Update cancels any pending call before scheduling a new one, so only
	/// the newest text gets its full 3.5 s on screen.
	/// </summary>
	public virtual void texting1(){
		texting.text = String.Empty;
	}
	
	/// <summary>
	/// Plays the clip once at this object's position and once quietly, at volume 0.05, on its own
	/// AudioSource.
	/// </summary>
	public virtual void Explosion()
	{
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			
			AudioSource.PlayClipAtPoint (explosionSound , transform.position);
			audio.PlayOneShot (explosionSound , 0.05f);
		}
	}
	
	
	
	
	/// <summary>
	/// Draws the failure screen, so it only works when called from OnGUI, which calls it on every
	/// GUI event while health is 0 or the helicopter is in range. stopp freezes time one second
	/// later, and the restart and menu buttons set timeScale back to 1 before loading a scene.
	/// </summary>
	public virtual void OnDeath ()
	{
		Invoke ("stopp", 1);
		chkforgamegui = true;
		
		MouseLock.sensitivityX = 0;
		MouseLock.sensitivityY = 0;
		GUI.DrawTexture(new Rect(0,0, SW, SH), texBG);
		// The best score is saved only when it is beaten. Start loads bestScore from PlayerPrefs.
		if(score > bestScore)
		{
			bestScore = score;
			PlayerPrefs.SetInt("bestScore", bestScore);
			PlayerPrefs.Save();
		}
		guiSkin.customStyles[0].fontSize = Screen.width/15;
		
		// The panel is centred. At 1280x720 it is 768 wide and 543.3 high (768 * 382 / 540),
		// placed at x 256 and y 88.4.
		GUI.DrawTexture(new Rect((SW-SW*0.6f)/2,(SH-SW*0.6f*382/540)/2,SW*0.6f,SW*0.6f*382/540), missionFailed);
		gun1.SetActiveRecursively(false);
		gun2.SetActiveRecursively(false);
		// Start does not clear score, enemycounter or helicounter, so restart zeroes them and
		// resets health before reloading the current scene by index.
		if(GUI.Button(new Rect(SW*0.55f, SH*0.525f, SW*0.11f, SW*0.11f), String.Empty , restart)){
			MouseLock.sensitivityX = 2.65f;
			MouseLock.sensitivityY = 2.65f;
			gamebtn_4 = true;
			gfourthbtn = Time.time + 0.01f;
			chkforgamegui = false;
			isPause = false;
			InvokeRepeating ("HeliSoundOn", 0, 24);
			Time.timeScale = 1;
			MAX_HEALTH = INITIAL_HEALTH;
			isSnipper = false;
			score = 0;
			soundRestart = true;
			PlayButtonSound();
			enemycounter = 0;
			helicounter = 0;
			enemyHelifire_1 = 0;
			gun1.SetActiveRecursively(true);
			gun2.SetActiveRecursively(true);
			Application.LoadLevel(Application.loadedLevel);
			Invoke("muzzle_stop",0);
			StartCoroutine(Load());
		}
		// Stores levelno 1 and loads Live_Menu_one. It leaves levelno_2 to levelno_5 and levelno_4
		// as they were saved.
		if(GUI.Button(new Rect(SW*0.33f, SH*0.525f, SW*0.11f, SW*0.11f), String.Empty , menu)){
			MouseLock.sensitivityX = 0;
			MouseLock.sensitivityY = 0;
			MAX_HEALTH = INITIAL_HEALTH;
			gamebtn_5 = true;
			gfifthbtn = Time.time + 0.01f;
			Time.timeScale = 1;
			isPause = false;
			score = 0;
			isSnipper = false;
			PlayButtonSound();
			InvokeRepeating ("HeliSoundOn", 0, 24);
			PlayerPrefs.SetInt ("levelno" , 1);
			Application.LoadLevel("Live_Menu_one");
			enemycounter = 0;
			helicounter = 0;
			enemyHelifire_1 = 0;
			gun1.SetActiveRecursively(true);
			gun2.SetActiveRecursively(true);
			Invoke("muzzle_stop",0);
			StartCoroutine(Load());
		}
		
		// These are drawn after the buttons, so the pressed style covers the button clicked in
		// this event until its deadline passes.
		if(gamebtn_4 == true){
			restartbtnfun ();
		}
		if(gamebtn_5 == true){
			menubtnfun ();
		}
		
		// The remaining count is the level target minus enemycounter, chosen by the same keys as
		// the completion tests. For example, levelno_4 6 with 31 kills shows 4 Enemies are left.
		// The helicopter line shows while helicounter is still 0.
		if(PlayerPrefs.GetInt ("levelno") == 1){
			GUI.Label(new Rect(SW*0.37f , SH*0.73f , SH*0.25f, SH*0.25f), (20-enemycounter)+" Enemies are left " , Style_c);
			
			
		}
		else if(PlayerPrefs.GetInt ("levelno_4") == 4){
			
			GUI.Label(new Rect(SW*0.37f , SH*0.73f , SH*0.25f, SH*0.25f), (25-enemycounter)+" Enemies are left " , Style_c);
		}
		else if(PlayerPrefs.GetInt ("levelno_4") == 5){
			
			GUI.Label(new Rect(SW*0.37f , SH*0.728f , SH*0.25f, SH*0.25f), (25-enemycounter)+" Enemies are left " , Style_c);
			if(helicounter == 0){
				GUI.Label(new Rect(SW*0.37f , SH*0.78f , SH*0.25f, SH*0.25f)," Helicopter is left " , Style_c);
			}
		}
		else if(PlayerPrefs.GetInt ("levelno_4") == 6){
			GUI.Label(new Rect(SW*0.37f , SH*0.728f , SH*0.25f, SH*0.25f), (35-enemycounter)+" Enemies are left " , Style_c);
			if(helicounter == 0){
				GUI.Label(new Rect(SW*0.37f , SH*0.78f , SH*0.25f, SH*0.25f)," Helicopter is left " , Style_c);
			}
		}
	}
	
	/// <summary>
	/// stopp sets timeScale to 0, which also stops Time.time and any button deadline measured in
	/// it. It shows the interstitial only while adBool is still true.
	/// </summary>
	public virtual void stopp(){
		Time.timeScale = 0;
		if(adBool == true){
			HZInterstitialAd.show(string.Empty);adBool = false;
		}
	}
	
	
	/// <summary>
	/// OnGUI runs once per GUI event, usually several times a frame, so every check and button here
	/// repeats within a frame. The order matters: gameplay HUD first, then the level-complete tests
	/// that can set chkforgamegui, then HUD text, crosshair, pause handling, the failure tests and
	/// finally the pressed-button overlays.
	/// </summary>
	public virtual void OnGUI()
	{
		if (!isPause && !chkforgamegui)
			DrawGamePlayGUI ();
		
		// Level completion is keyed by saved PlayerPrefs values, not by the loaded scene. The
		// rules are: "levelno" 1 needs 20 kills or more; levelno_2 2 with levelno_4 4 needs 25
		// or more; levelno_3 3 with levelno_4 5 needs 25 or more plus the helicopter; levelno_5 5
		// with levelno_4 6 needs 35 or more plus the helicopter.
		if (enemycounter >= 20 && PlayerPrefs.GetInt ("levelno") == 1) {
			// stopp runs a second later to freeze time. The screen stays up because enemycounter
			// keeps passing the test; only the buttons below leave it, by zeroing the counter and
			// loading a scene.
			Invoke ("stopp", 1);
			isSnipper = false;
			chkforgamegui = true;
			MouseLock.sensitivityX = 0;
			MouseLock.sensitivityY = 0;
			GUI.DrawTexture (new Rect (0, 0, SW, SH), texBG);
			gun1.SetActiveRecursively (false);
			gun2.SetActiveRecursively (false);
			
			// Uses the same centring as the failure panel but at 0.58 of the width. At 1280x720 it
			// is 742.4 wide at x 268.8, while its height still uses 0.6 and comes to 543.3.
			GUI.DrawTexture (new Rect ((SW - SW * 0.58f) / 2, (SH - SW * 0.6f * 382 / 540) / 2, SW * 0.58f, SW * 0.6f * 382 / 540), levelCompleted);
			
			// Next writes the keys that make the following block match instead. levelno 2 stops
			// this test from matching, and levelno_2 2 with levelno_4 4 arms the 25-kill test for
			// Level2.
			if (GUI.Button (new Rect (SW * 0.58f, SH * 0.47f, SH * 0.23f, SH * 0.23f), String.Empty, next)) {
				MouseLock.sensitivityX = 2.65f;
				MouseLock.sensitivityY = 2.65f;
				gamebtn_6 = true;
				gsixbtn = Time.time + 0.001f;
				Time.timeScale = 1;
				chkforgamegui = false;
				gun1.SetActiveRecursively (true);
				gun2.SetActiveRecursively (true);
				StartCoroutine(Load());
				score = 0;
				PlayerPrefs.SetInt ("levelno", 2);
				Application.LoadLevel ("Level2");
				PlayerPrefs.SetInt ("levelno_2", 2);
				PlayerPrefs.SetInt ("levelno_4", 4);
				enemycounter = 0;
				helicounter = 0;
				enemyHelifire_1 = 0;
				MAX_HEALTH = INITIAL_HEALTH;
				
			}
			// The menu button here keeps levelno at its current value and only stores levelno_2 2
			// before loading Live_Menu_one.
			if (GUI.Button (new Rect (SW * 0.27f, SH * 0.47f, SH * 0.23f, SH * 0.23f), String.Empty, menu)) {
				gamebtn_7 = true;
				gsevenbtn = Time.time + 0.1f;
				Time.timeScale = 1;
				MouseLock.sensitivityX = 2.65f;
				MouseLock.sensitivityY = 2.65f;
				gun1.SetActiveRecursively (true);
				gun2.SetActiveRecursively (true);
				StartCoroutine(Load());
				Application.LoadLevel ("Live_Menu_one");
				PlayerPrefs.SetInt ("levelno_2", 2);
				score = 0;
				enemycounter = 0;
				helicounter = 0;
				MAX_HEALTH = INITIAL_HEALTH;
				enemyHelifire_1 = 0;
			}
			Invoke ("muzzle_stop", 0);
		}
		
		
		// The tests use >= so that drum bonuses of 2 to 4 kills that step past the target still
		// complete the level.
		if (enemycounter >= 25 && PlayerPrefs.GetInt ("levelno_2") == 2 && PlayerPrefs.GetInt ("levelno_4") == 4) {
			if (isadlvl == true) {
				isadlvl = false;
			}
			Invoke ("stopp", 1);
			isSnipper = false;
			chkforgamegui = true;
			MouseLock.sensitivityX = 0;
			MouseLock.sensitivityY = 0;
			GUI.DrawTexture (new Rect (0, 0, SW, SH), texBG);
			gun1.SetActiveRecursively (false);
			gun2.SetActiveRecursively (false);
			
			GUI.DrawTexture (new Rect ((SW - SW * 0.58f) / 2, (SH - SW * 0.6f * 382 / 540) / 2, SW * 0.58f, SW * 0.6f * 382 / 540), levelCompleted);
			
			// Next moves to Level3 by storing levelno_3 3 and levelno_4 5, which arms the
			// 25-kills-plus-helicopter test below.
			if (GUI.Button (new Rect (SW * 0.58f, SH * 0.47f, SH * 0.23f, SH * 0.23f), String.Empty, next)) {
				gamebtn_6 = true;
				gsixbtn = Time.time + 0.1f;
				Time.timeScale = 1;
				chkforgamegui = false;
				MouseLock.sensitivityX = 2.65f;
				MouseLock.sensitivityY = 2.65f;
				gun1.SetActiveRecursively (true);
				gun2.SetActiveRecursively (true);
				StartCoroutine(Load());
				Application.LoadLevel ("Level3");
				PlayerPrefs.SetInt ("levelno_3", 3);
				PlayerPrefs.SetInt ("levelno_4", 5);
				score = 0;
				enemycounter = 0;
				helicounter = 0;
				enemyHelifire_1 = 0;
				MAX_HEALTH = INITIAL_HEALTH;
			}
			if (GUI.Button (new Rect (SW * 0.27f, SH * 0.47f, SH * 0.23f, SH * 0.23f), String.Empty, menu)) {
				gamebtn_7 = true;
				gsevenbtn = Time.time + 0.1f;
				Time.timeScale = 1;
				MouseLock.sensitivityX = 2.65f;
				MouseLock.sensitivityY = 2.65f;
				gun1.SetActiveRecursively (true);
				gun2.SetActiveRecursively (true);
				StartCoroutine(Load());
				Application.LoadLevel ("Live_Menu_one");
				PlayerPrefs.SetInt ("levelno_3", 3);
				score = 0;
				enemycounter = 0;
				helicounter = 0;
				enemyHelifire_1 = 0;
				MAX_HEALTH = INITIAL_HEALTH;
			}
			Invoke ("muzzle_stop", 0);
			
		}
		// These sizes are recomputed on every GUI event from the live Screen.height, unlike SW and
		// SH. At 720 pixels high, Style gets 31, Style_a gets 26, and Style_b and Style_c get 43.
		Style.fontSize = (int)(Screen.height*0.044f);
		Style_a.fontSize = (int)(Screen.height*0.037f);
		Style_b.fontSize = (int)(Screen.height*0.06f);
		Style_c.fontSize = (int)(Screen.height*0.06f);
		// OnColliderHit sets enemyHelifire_2 when the helicopter's hit count reaches 10 on
		// levelno_4 5, so 25 kills alone do not finish Level3.
		if (enemycounter >= 25 && PlayerPrefs.GetInt ("levelno_3") == 3 && enemyHelifire_2 == true && PlayerPrefs.GetInt ("levelno_4") == 5) {
			if (isadlvl == true) {
				isadlvl = false;
			}
			Invoke ("stopp", 1);
			isSnipper = false;
			chkforgamegui = true;
			MouseLock.sensitivityX = 0;
			MouseLock.sensitivityY = 0;
			GUI.DrawTexture (new Rect (0, 0, SW, SH), texBG);
			gun1.SetActiveRecursively (false);
			gun2.SetActiveRecursively (false);
			
			GUI.DrawTexture (new Rect ((SW - SW * 0.58f) / 2, (SH - SW * 0.6f * 382 / 540) / 2, SW * 0.58f, SW * 0.6f * 382 / 540), levelCompleted);
			
			// Next clears the helicopter flags because enemyHelifire_2 is static and would
			// otherwise still be true when Level4 starts.
			if (GUI.Button (new Rect (SW * 0.58f, SH * 0.47f, SH * 0.23f, SH * 0.23f), String.Empty, next)) {
				gamebtn_6 = true;
				gsixbtn = Time.time + 0.01f;
				Time.timeScale = 1;
				chkforgamegui = false;
				MouseLock.sensitivityX = 2.65f;
				MouseLock.sensitivityY = 2.65f;
				gun1.SetActiveRecursively (true);
				gun2.SetActiveRecursively (true);
				StartCoroutine(Load());
				Application.LoadLevel ("Level4");
				PlayerPrefs.SetInt ("levelno_5", 5);
				PlayerPrefs.SetInt ("levelno_4", 6);
				enemyHelifire_1 = 0;
				score = 0;
				enemycounter = 0;
				helicounter = 0;
				MAX_HEALTH = INITIAL_HEALTH;
				enemyHelifire_2 = false;
				helidestoryscript.isterrainhit = false;
			}
			if (GUI.Button (new Rect (SW * 0.27f, SH * 0.47f, SH * 0.23f, SH * 0.23f), String.Empty, menu)) {
				gamebtn_7 = true;
				gsevenbtn = Time.time + 0.1f;
				Time.timeScale = 1;
				MouseLock.sensitivityX = 2.65f;
				MouseLock.sensitivityY = 2.65f;
				gun1.SetActiveRecursively (true);
				gun2.SetActiveRecursively (true);
				StartCoroutine(Load());
				enemyHelifire_1 = 0;
				Application.LoadLevel ("Live_Menu_one");
				PlayerPrefs.SetInt ("levelno_5", 5);
				score = 0;
				enemycounter = 0;
				helicounter = 0;
				MAX_HEALTH = INITIAL_HEALTH;
				enemyHelifire_2 = false;
				helidestoryscript.isterrainhit = false;
			}
			Invoke ("muzzle_stop", 0);
		}
		
		// On levelno_4 6, OnColliderHit needs 50 counted helicopter hits before it sets
		// enemyHelifire_2.
		if (enemycounter >= 35 && PlayerPrefs.GetInt ("levelno_5") == 5 && enemyHelifire_2 == true && PlayerPrefs.GetInt ("levelno_4") == 6) {
			if (isadlvl == true) {
				isadlvl = false;
			}
			Invoke ("stopp", 1);
			isSnipper = false;
			chkforgamegui = true;
			MouseLock.sensitivityX = 0;
			MouseLock.sensitivityY = 0;
			GUI.DrawTexture (new Rect (0, 0, SW, SH), texBG);
			gun1.SetActiveRecursively (false);
			gun2.SetActiveRecursively (false);
			
			GUI.DrawTexture (new Rect ((SW - SW * 0.58f) / 2, (SH - SW * 0.6f * 382 / 540) / 2, SW * 0.58f, SW * 0.6f * 382 / 540), levelCompleted);
			
			// Next here loads Level4 again without changing any PlayerPrefs key, so the same
			// 35-kill test applies to the new run.
			if (GUI.Button (new Rect (SW * 0.58f, SH * 0.47f, SH * 0.23f, SH * 0.23f), String.Empty, next)) {
				gamebtn_6 = true;
				gsixbtn = Time.time + 0.01f;
				Time.timeScale = 1;
				chkforgamegui = false;
				MouseLock.sensitivityX = 2.65f;
				MouseLock.sensitivityY = 2.65f;
				gun1.SetActiveRecursively (true);
				gun2.SetActiveRecursively (true);
				StartCoroutine(Load());
				Application.LoadLevel ("Level4");
				enemyHelifire_1 = 0;
				score = 0;
				enemycounter = 0;
				helicounter = 0;
				MAX_HEALTH = INITIAL_HEALTH;
				enemyHelifire_2 = false;
				helidestoryscript.isterrainhit = false;
			}
			if (GUI.Button (new Rect (SW * 0.27f, SH * 0.47f, SH * 0.23f, SH * 0.23f), String.Empty, menu)) {
				gamebtn_7 = true;
				gsevenbtn = Time.time + 0.1f;
				Time.timeScale = 1;
				MouseLock.sensitivityX = 2.65f;
				MouseLock.sensitivityY = 2.65f;
				gun1.SetActiveRecursively (true);
				gun2.SetActiveRecursively (true);
				StartCoroutine(Load());
				Application.LoadLevel ("Live_Menu_one");
				enemyHelifire_1 = 0;
				score = 0;
				enemycounter = 0;
				helicounter = 0;
				MAX_HEALTH = INITIAL_HEALTH;
				enemyHelifire_2 = false;
				helidestoryscript.isterrainhit = false;
			}
			Invoke ("muzzle_stop", 0);
			GUI.Label (new Rect (SW * 0.245f, SH * 0.705f, SH * 0.25f, SH * 0.25f), "More Levels are comming soon ", Style_b);
		}
		// The score and kill HUD is hidden while a completion or failure screen is up. The target
		// shown follows the same keys as the tests: levelno 1 shows /20; otherwise levelno_4 4 and
		// 5 show /25 and 6 shows /35, and the last two add a helicopter line.
		if (chkforgamegui == false) {
			// Bar heights keep a 93:403 ratio to their width, so at 1280 wide the coin bar is
			// 198.4 by 45.8.
			GUI.DrawTexture (new Rect (SW * 0.02f, SH * 0.0251f, SW * 0.155f, SW * 0.155f * 93 / 403), coin);	
			GUI.Label (new Rect (SW * 0.065f, SH * 0.029f, SW * 0.12f, SW * 0.12f), String.Empty + score, Style);
			GUI.DrawTexture (new Rect (SW * 0.02f, SH * 0.1f, SW * 0.18f, SW * 0.18f * 93 / 403), coin1);
			if (PlayerPrefs.GetInt ("levelno") == 1) {
				GUI.Label (new Rect (SW * 0.025f, SH * 0.114f, SW * 0.12f, SW * 0.12f), "KILLED : " + enemycounter + "/20", Style_a);
				
			} else {
				if (PlayerPrefs.GetInt ("levelno_4") == 4) {
					GUI.Label (new Rect (SW * 0.025f, SH * 0.114f, SW * 0.12f, SW * 0.12f), "KILLED : " + enemycounter + "/25", Style_a);
				}
				if (PlayerPrefs.GetInt ("levelno_4") == 5) {
					GUI.Label (new Rect (SW * 0.025f, SH * 0.114f, SW * 0.12f, SW * 0.12f), "KILLED : " + enemycounter + "/25", Style_a);
					GUI.DrawTexture (new Rect (SW * 0.021285f, SH * 0.3f, SW * 0.18f, SW * 0.18f * 93 / 403), coin1);
					GUI.Label (new Rect (SW * 0.025f, SH * 0.314f, SW * 0.12f, SW * 0.12f), "Helicopter : " + helicounter + "/1", Style_a);
				}
				if (PlayerPrefs.GetInt ("levelno_4") == 6) {
					GUI.Label (new Rect (SW * 0.025f, SH * 0.114f, SW * 0.12f, SW * 0.12f), "KILLED : " + enemycounter + "/35", Style_a);
					GUI.DrawTexture (new Rect (SW * 0.021285f, SH * 0.3f, SW * 0.18f, SW * 0.18f * 93 / 403), coin1);
					GUI.Label (new Rect (SW * 0.025f, SH * 0.314f, SW * 0.12f, SW * 0.12f), "Helicopter : " + helicounter + "/1", Style_a);
				}
			}
			
		}
		
		GUI.skin = guiSkin;
		if(currentHealth > 0  && !isSnipper && !chkforgamegui){
			// The crosshair is drawn at half the texture size. With a 128x128 texture the rect
			// starts 34.6 left of and 37.6 above the screen centre and is 64 square, so its middle
			// sits about 2.6 and 5.6 pixels up and left of centre.
			GUI.DrawTexture(new Rect(SW/2 - targetPointer.width/3.7f, SH/2 - targetPointer.height/3.4f,targetPointer.width/2,targetPointer.height/2), targetPointer,ScaleMode.ScaleToFit);
		}	
		
		//------------------------------PAUSE----------
		if(!isPause && !chkforgamegui &&  GUI.Button(new Rect(SW*0.92f, SH*0.02f, SH*0.12f, SH*0.12f),String.Empty ,  guiSkin.customStyles[8])){
			// This is reached only when not paused and with no end screen up, because the && chain
			// skips drawing the button otherwise. gamebtn_2 then makes pausebtnfun draw the
			// pressed icon.
			isPause = true;
			gun1.SetActiveRecursively(false);
			gun2.SetActiveRecursively(false);
			Invoke("muzzle_stop",0);
			gamebtn_2 = true;
			gsecondbtn = Time.time + 0.1f;
		}
		
		// DrawPauseDialog is called on each GUI event while paused, and this object's AudioSource
		// is stopped each time.
		if(isPause && currentHealth > 0 && !chkforgamegui)
		{
			audio.Stop();
			DrawPauseDialog();
		}
		
		// OnDeath is drawn here directly. Setting currentHealth to 0 also makes the test below
		// call it again in the same event, and it keeps the pause dialog hidden until Update
		// copies MAX_HEALTH back.
		if(Vector3.Distance(heliplayerobj.position, endpointobj.position) < attackDistnew)
		{
			OnDeath();
			currentHealth = 0;
		}
		
		if(currentHealth <= 0){
			OnDeath();
		}
		if(gamebtn_2 == true){pausebtnfun (); }
		if(gamebtn_6 == true){nextbtnfun ();}
		if(gamebtn_7 == true){backbtnfun ();}
		// The flag is cleared after the sound plays, so each time it turns true the destroy sound
		// plays once.
		if (helidestoryscript.isterrainhit) {
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				AudioSource.PlayClipAtPoint (helidestroySound , transform.position);
				audio.PlayOneShot (helidestroySound, 1);
			}
			Destroy(helidestroySound,4.5f);
			helidestoryscript.isterrainhit = false;
		}
	}
	
	public virtual void muzzle_start()
	{	muzzleFlash_1.enabled = true;
		muzzleFlash_2.enabled = true;
	}
	
	public virtual void muzzle_stop()
	{
		muzzleFlash_1.enabled = false;
		muzzleFlash_2.enabled = false;
	}
	
	/// <summary>
	/// Called from OnGUI on each GUI event while paused. It holds timeScale at 0, creates pauseAd
	/// once per pause through adBool, and offers resume, menu and restart buttons.
	/// </summary>
	public virtual void DrawPauseDialog()
	{
		Time.timeScale = 0;
		GUI.DrawTexture(new Rect(0,0, SW, SH), texBG);
		GUI.DrawTexture(new Rect((SW-SW*0.6f)/2,(SH-SW*0.6f*382/540)/2,SW*0.6f,SW*0.6f*382/540), pauseTex);
		guiSkin.customStyles[0].fontSize = Screen.width/15;
		if(adBool == true){GameObject.Instantiate(pauseAd);adBool = false;}
		
		// Resume sets sensitivity to 0, but DrawGamePlayGUI sets it back to 2.65, or 1.2 in sniper
		// mode, on its next call. Aiming returns as soon as gameplay is drawn again.
		if(GUI.Button(new Rect(SW*0.285f, SH*0.55f, SW*0.11f, SW*0.11f), String.Empty, resume))
		{   MouseLock.sensitivityX=0;
			MouseLock.sensitivityY=0;
			isPause = false;
			adBool = true;
			gamebtn_1 = true;
			gfirstbtn = Time.time + 0.05f;
			Time.timeScale = 1;
			CancelInvoke ("HeliSoundOn");
			InvokeRepeating ("HeliSoundOn", 0, 24);
			PlayButtonSound();
			gun1.SetActiveRecursively(true);
			gun2.SetActiveRecursively(true);
			adBool = true;
		}
		// Stores levelno 1 and loads Live_Menu_one after zeroing the kill and helicopter counters
		// and resetting health.
		if (GUI.Button (new Rect (SW * 0.45f, SH * 0.55f, SW * 0.11f, SW * 0.11f), String.Empty, menu)) {
			MouseLock.sensitivityX = 0;
			MouseLock.sensitivityY = 0;
			gamebtn_8 = true;
			geightbtn = Time.time + 0.01f;
			enemyHelifire_1 = 0;
			MAX_HEALTH = INITIAL_HEALTH;
			Time.timeScale = 1;
			isPause = false;
			isSnipper = false;
			PlayButtonSound ();
			enemycounter = 0;
			helicounter = 0;
			StartCoroutine(Load());
			PlayerPrefs.SetInt ("levelno", 1);
			Application.LoadLevel ("Live_Menu_one");
			gun1.SetActiveRecursively (true);
			gun2.SetActiveRecursively (true);
			
			Invoke ("muzzle_stop", 0);
		}
		
		
		// Reloads the current scene by index. Score, counters and health are zeroed first because
		// Start does not reset them.
		if (GUI.Button (new Rect (SW * 0.615f, SH * 0.55f, SW * 0.11f, SW * 0.11f), String.Empty, restart)) {
			MouseLock.sensitivityX = 2.65f;
			MouseLock.sensitivityY = 2.65f;
			gamebtn_9 = true;
			enemyHelifire_1 = 0;
			gninebtn = Time.time + 0.01f;
			gun1.SetActiveRecursively (true);
			gun2.SetActiveRecursively (true);
			Time.timeScale = 1;
			MAX_HEALTH = INITIAL_HEALTH;
			isSnipper = false;
			score = 0;
			isPause = false;
			PlayButtonSound ();
			enemycounter = 0;
			helicounter = 0;
			StartCoroutine(Load());
			Application.LoadLevel (Application.loadedLevel);
			
		}
		if (gamebtn_1 == true) {
			resumebtnfun ();
		}
		if (gamebtn_8 == true) {
			menupausebtnfun ();
		}
		if (gamebtn_9 == true) {
			restartpausebtnfun ();
		}
		Invoke ("muzzle_stop", 0);
	}
	
	/// <summary>
	/// Whenever the click plays with sound on, this forces AudioListener.volume to 1 and plays the
	/// clip both at this position and on this object's AudioSource.
	/// </summary>
	public virtual void PlayButtonSound()
	{
		if(PlayerPrefs.GetString("SoundOn")=="True"){
			AudioListener.volume = 1f;
			AudioSource.PlayClipAtPoint(buttonclick , transform.position);
			audio.PlayOneShot(buttonclick,1);
		}
	}
	
	/// <summary>
	/// Applies the zoom state on every call. Sniper mode narrows the field of view to 10 and lowers
	/// look sensitivity to 1.2; otherwise they are 65 and 2.65. It then draws the health bar and
	/// the zoom and fire buttons and polls fire input.
	/// </summary>
	public virtual void DrawGamePlayGUI()
	{
		if(isSnipper && !chkforgamegui)
		{
			camera.fieldOfView = 10;
			// The scope texture is 1.3 times the screen width and centred, so it overhangs each
			// edge. At 1280x720 it is 1664 by 936, placed at x -192 and y -108.
			GUI.DrawTexture(new Rect((SW-(SW*1.3f))/2, (SH-SW*1.3f*720/1280)/2, SW*1.3f, SW*1.3f*720/1280), texsnipperPointer);
			MouseLock.sensitivityX= 1.2f;
			MouseLock.sensitivityY = 1.2f;
		
		}
		else{
			MouseLock.sensitivityX = 2.65f;
			MouseLock.sensitivityY = 2.65f;
			camera.fieldOfView = 65;
		}
		
		float healthFGWidth;
		
		// Both branches scale by the same factor, since 0.332 / 1.23 is about 0.2699187. At 720
		// pixels high, full health of 1000 gives 194.3, drawn doubled as 388.7 wide, and a
		// MAX_HEALTH of 500 gives half that.
		if(MAX_HEALTH == INITIAL_HEALTH){
			healthFGWidth = (currentHealth / INITIAL_HEALTH) * (SH*0.2699187f);
		} else{
			// When MAX_HEALTH differs from 1000, health follows it, scaled against 1000 as above.
			currentHealth = MAX_HEALTH;
			healthFGWidth = (currentHealth / INITIAL_HEALTH) * ((SH*0.332f/1.23f));
		}
		//background
		GUI.DrawTexture(new Rect(SW*0.02f, SH*0.18f, (SH*0.332f/1.23f)*2.2f, SH*0.1f), clockBG);
		//foreground
		GUI.DrawTexture(new Rect(SW*0.05f, SH*0.205f, healthFGWidth*2, SH*0.053f), clockFG);
		// This is drawn as the zoom icon. Zoom toggling comes from the rectZoom tests in Update
		// and below, not from this button's result.
		GUI.Button(new Rect(SW -SH*0.237f, SH*0.45f, SH*0.2f, SH*0.2f),texSnipper, guiSkin.customStyles[10]);
		
		if(isPause == false && currentHealth > 0){
			GUI.DrawTexture(new Rect(SW-SH*0.237f, SH*0.7f, SH*0.216f, SH*0.216f),texFire);
			
			// In the Windows editor the mouse stands in for touch. Holding the left button inside
			// rectFire fires, and positions use the same bottom-left origin as touches.
			if(Application.platform == RuntimePlatform.WindowsEditor){
				if (rectFire.Contains (Input.mousePosition) && Input.GetMouseButton(0)){//firebutton multitouch handling for editor
					GUI.DrawTexture(new Rect(SW-SH*0.242f, SH*0.695f, SH*0.226f, SH*0.226f),texFire);
					BulletFire();
				}
				
				if (rectZoom.Contains (Input.mousePosition) && Input.GetMouseButton(0)){//zoom button multitouch handling for editor
					Zoombtns();
				}
			}else{
				// The loop stops at the first touch inside rectFire, so two fingers on it still
				// give only one BulletFire per call.
				if (Input.touchCount > 0){//firebutton multitouch handling for device
					for(int b=0;b<Input.touches.Length;b++){
						if (rectFire.Contains (Input.touches [b].position)) {
							GUI.DrawTexture(new Rect(SW-SH*0.242f, SH*0.695f, SH*0.226f, SH*0.226f),texFire);
							BulletFire();
							break;
						}
					}
				}
			}
			if(gamebtn_10 == true){
				texSnipperbtnfun ();
			}
			
		}
	}
	
	
	/// <summary>
	/// A shot happens only when GunMachine's Fire clip is not playing, so the rate of fire is bound
	/// by that clip's length however often OnGUI calls this. Each shot counts playerGunBurst, plays
	/// the sound, flashes the muzzle for 0.08 s, sets HeliWing.wingsSpeed to 4000, and then
	/// raycasts through OnColliderHit.
	/// </summary>
	public virtual void BulletFire()
	{
		if(!GunMachine.animation["Fire"].enabled){
			playerGunBurst++;
			m_LastFrameShot = Time.frameCount;
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				AudioSource.PlayClipAtPoint (FireSound , transform.position);
				audio.PlayOneShot (FireSound,2);
			}
			GunMachine.animation.Play("Fire");
			Invoke ("muzzle_start",0);
			Invoke ("muzzle_stop",0.08f);
			HeliWing.wingsSpeed = 4000.0f; 
			OnColliderHit();
		}
	}
	
	/// <summary>
	/// Toggles isSnipper. DrawGamePlayGUI reads it on its next call to change the field of view,
	/// sensitivity and overlay.
	/// </summary>
	public virtual void Zoombtns()
	{
		isSnipper = !isSnipper;
		GUI.Button(new Rect(SW-SH*0.237f, SH*0.45f, SH*0.2f, SH*0.2f),texSnipper , guiSkin.customStyles[10]);
	}
	
	public virtual void HitFire()
	{
		OnColliderHit();
	}
	
	public virtual void HitFire_1()
	{
	}
	
	/// <summary>
	/// Casts one ray with no length limit through viewport point (0.5, 0.498), just below the
	/// screen centre. It stores the result in the hit field that the hitEnemy methods read, so
	/// those methods rely on being called right after a successful cast. The collider's tag picks
	/// the response.
	/// </summary>
	public virtual void OnColliderHit()
	{
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.498f , 0));
		
		
		
		if(Physics.Raycast(ray, out hit))
		{
			var tag = hit.collider.tag;
			
			
			if(tag == "EnemyHeli")
			{   
				//--------------------------Helilicopter Enemy---------------
				metalEffect = (GameObject)Instantiate(metal, hit.point, transform.rotation);
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					AudioSource.PlayClipAtPoint (metalSound , transform.position);
				}
				print("helienemy11111"); 
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				GameObject enemyHeliSmoke = (GameObject)Instantiate(smokeEffectpartical, hit.point, transform.rotation);
				// Sparks and smoke appear on every hit, but the count only rises while it is under
				// 60. The 10th hit kills on levelno_4 5 and the 50th on levelno_4 6. For example,
				// the 10th hit on Level3 raises helicounter from 0 to 1, sets enemyHelifire_2 and
				// resets the count. Later hits count again, but helicounter does not rise while
				// enemyHelifire_2 stays true.
				if(enemyHelifire_1 < 60){
					enemyHelifire_1++;
					tanks = (GameObject)Instantiate(smallexplosion, hit.point , transform.rotation);
					Destroy(metalEffect,1);
					Destroy(tanks , 2f);
					if(enemyHelifire_1 >= 10 && PlayerPrefs.GetInt("levelno_4") == 5){
						tankss = (GameObject)Instantiate(dieEffect, hit.point , transform.rotation);
						if(enemyHelifire_2 == false){
							helicounter++;
						}
						Destroy(enemyHeliSmoke,8);
						enemyHelifire_2 = true;
						helidestoryscript.isterrainhit = false;
						enemyHelifire_1 = 0;
					}
					else if(enemyHelifire_1 >= 50 && PlayerPrefs.GetInt("levelno_4") == 6){
						tankss = (GameObject)Instantiate(dieEffect, hit.point , transform.rotation);
						if(enemyHelifire_2 == false){
							helicounter++;print(""+enemyHelifire_1);
						}
						Destroy(enemyHeliSmoke,8);
						enemyHelifire_2 = true;
						enemyHelifire_1 = 0;
						helidestoryscript.isterrainhit = false;
					}
					muzzleFlash_1.enabled = true;
					muzzleFlash_2.enabled = true;
					Invoke("muzzle_stop",0.15f);
				}
				
				chkforgamegui = false;
				Destroy(enemyHeliSmoke,8);
				
			}
			else if(tag == "Enemy1")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				hitEnemy1();
			}
			else if(tag == "Enemy2")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				hitEnemy2();
			}else if(tag == "Enemy3")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				hitEnemy3();
			}else if(tag == "Enemy4")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				hitEnemy4();
			}else if(tag == "Enemy5")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				hitEnemy5();
			}else if(tag == "Enemy6")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				hitEnemy6();
			}else if(tag == "Enemy7")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				hitEnemy7();
			}else if(tag == "Enemy8")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				hitEnemy8();
			}else if(tag == "Enemy9")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				hitEnemy9();
			}
			else if(tag == "TowerEnemy")
			{   muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				// Unlike the other enemy tags, the muzzle flash here is switched off after 3 s
				// rather than 0.15 s.
				Invoke("muzzle_stop",3);
				hitTowerEnemy();
			}
			else if(tag == "HeliEnmies")
			{   
				//--------------------------HeliEnmies-------------------
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				HitHeliEnemy();
				bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
				Destroy(bloodEffect,1);
			}
			else if(tag == "Container")
			{
				//--------------------ContainerHit---------------------
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				metalEffect = (GameObject)Instantiate(metal, hit.point, transform.rotation);
				Destroy(metalEffect , 1);
				
				
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					AudioSource.PlayClipAtPoint (metalSound , transform.position);
				}
				
				
				
			}
			else if(tag == "HeliEffct")
			{
				//-----------------------Helicopter Hit Effect---------
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					AudioSource.PlayClipAtPoint (metalSound , transform.position);
				}
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				// Only this branch sets isEffectStart, so smokeEffect is switched on once, 2 s
				// after the first such hit.
				if(!isEffectStart)
				{
					isEffectStart = true;
					Invoke("SmokeEffct",2);
				}
				GameObject heliSmoke = (GameObject)Instantiate(heiSmokeEffect, hit.point, transform.rotation);
				Destroy(heliSmoke, 1);
				
				
				
			}
			else if(tag == "Sandbags")
			{
				//----------------Sandbags-----------------------
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				GameObject dustEffect = (GameObject)Instantiate(dust, hit.point, transform.rotation);
				Destroy(dustEffect, 1);
			}
			else if(tag == "HeliPad")
			{
				//-------------------------HeliPad------------------
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				GameObject padEffect=(GameObject)Instantiate(prefebTerrain,hit.point,transform.rotation);
				Destroy(padEffect,1);
			}
			else if(tag == "Terrain"){
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				GameObject terrainEffect=(GameObject)Instantiate(prefebTerrain,hit.point,transform.rotation);
				Destroy(terrainEffect,1);
			}
			else if(tag == "helieffectss"){
				//-------------------Helicopter Blast------------------
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				GameObject blastEffect=(GameObject)Instantiate(heliEffectss,hit.point,transform.rotation);
				Destroy(blastEffect,1);
			}
			else if(tag == "WoodenTower"){
				//--------------------------Wooden Tower-------------
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Invoke("muzzle_stop",0.15f);
				GameObject woods =(GameObject)Instantiate(wood,hit.point,transform.rotation);
				Destroy(woods,1);
				if (PlayerPrefs.GetString ("SoundOn") == "True") { 
					AudioSource.PlayClipAtPoint (woodSound , transform.position);
				}
			}
			else if(tag == "OilDrum")
			{
				//--------------------OilDrum-----------------------
				Destroy(hit.collider.gameObject);
				// The bonus depends on u, which hitEnemy7 raises, and on y. For u from 0 to 2 the
				// bonus is 4 minus y kills at 10 points each; for example, u 1 and y 2 gives 2
				// kills and 20 points. For u 3, the saved chkforgunselection picks 3 minus y when
				// it is 3, or 4 minus y when it is 4. Any other pair adds nothing.
				barealhit = true;
				if(u == 0 && y == 0){enemycounter+=4;
					score+=40;
				}
				if(u == 0 && y == 1){enemycounter+=3;
					score+=30;
				}
				if(u == 0 && y == 2){enemycounter+=2;
					score+=20;
				}
				if(u == 0 && y == 3){enemycounter=enemycounter+1;score=score+10;
				}
				
				if(u == 1 && y == 0){enemycounter+=4;
					score+=40;
				}
				if(u == 1 &&y == 1){enemycounter+=3;
					score+=30;
				}
				if(u == 1 &&y == 2){enemycounter+=2;
					score+=20;
				}
				if(u == 1 && y == 3){
					enemycounter=enemycounter+1;score=score+10;
				}
				
				if(u == 2 && y == 0){enemycounter+=4;
					score+=40;
				}
				if(u == 2 &&y == 1){enemycounter+=3;
					score+=30;
				}
				if(u == 2 & y == 2){enemycounter+=2;
					score+=20;
				}
				if(u == 2 &&y == 3){
					enemycounter=enemycounter+1;score=score+10;
				}
				
				if(u == 3 && y == 0){
					if(PlayerPrefs.GetInt ("chkforgunselection") == 3){
						enemycounter+=3;
						score+=30;
					}else if(PlayerPrefs.GetInt ("chkforgunselection") == 4){
						enemycounter+=4;
						score+=40;
					}
				}
				if(u == 3 &&y == 1){
					if(PlayerPrefs.GetInt ("chkforgunselection") == 3){
						enemycounter+=2;
						score+=20;
					}else if(PlayerPrefs.GetInt ("chkforgunselection") == 4){
						enemycounter+=3;
						score+=30;
					}
				}
				
				if(u == 3 &&y == 2){
					if(PlayerPrefs.GetInt ("chkforgunselection") == 3){
						enemycounter=enemycounter+1;score=score+10;
					}else if(PlayerPrefs.GetInt ("chkforgunselection") == 4){
						enemycounter+=2;
						score+=20;
					}
				}
				
				if(u == 3 && y == 3){if(PlayerPrefs.GetInt ("chkforgunselection") == 3){
						enemycounter+=0;
						score+=0;
					}else if(PlayerPrefs.GetInt ("chkforgunselection") == 4){
						enemycounter=enemycounter+1;score=score+10;
					}
				}
				
				if(u == 4 && y == 3){enemycounter+=0;score+=0;
				}
				
				if (PlayerPrefs.GetString ("SoundOn") == "True"){
					AudioSource.PlayClipAtPoint (explosionSound , transform.position);
				}
			}else if(tag == "OilDrum1")
			{
				// The else-if chain takes the first match on w and t. With t 0: w from 1 to 3
				// gives 2 kills and 20 points, w 4 gives 1 kill and 1 point, and w 0 gives 2 kills
				// and 2 points. With t 1: w from 1 to 3 gives 1 kill and 10 points, w 0 gives 1
				// and 1, and w 4 gives nothing. Any w above 4 adds nothing.
				muzzleFlash_1.enabled = true;
				muzzleFlash_2.enabled = true;
				Destroy(hit.collider.gameObject);
				barealhit1 = true;
				if(w == 1 && t == 0){enemycounter+=2;score+=20;}
				else if(w == 2 && t == 0){enemycounter+=2;score+=20;}
				else if(w == 1 && t == 0){enemycounter+=2;score+=20;}
				else if(w == 3 && t == 0){enemycounter+=2;score+=20;}
				else if(w == 4 && t == 0){enemycounter=enemycounter+1;score=score+1;}
				else if(w == 1 && t == 1){enemycounter=enemycounter+1;score=score+10;}
				else if(w == 2 && t == 1){enemycounter=enemycounter+1;score=score+10;}
				else if(w == 3 && t == 1){enemycounter=enemycounter+1;score=score+10;}
				else if(w == 4 && t == 1){enemycounter+=0;score+=0;}
				else if(w == 0 && t == 1){enemycounter=enemycounter+1;score=score+1;}
				else if(w == 0 && t == 0){enemycounter+=2;score+=2;}
				
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					AudioSource.PlayClipAtPoint (explosionSound , transform.position);
				}
			}
			else{
				// Any other tag only schedules the muzzle flash to switch off. A ray that hits
				// nothing changes nothing.
				Invoke("muzzle_stop",0.17f);
			}
		}
		
	}
	
	/// <summary>
	/// Counts every hit, with no animation check. It plays the squat fire clip, destroys the enemy
	/// at the end of the frame, and leaves a LauncherRegdoll copy for 4 s; armyjeep is also
	/// scheduled for removal 4.5 s later.
	/// </summary>
	public virtual void hitEnemy1(){
		
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		
		Destroy(fireEffect,0.25f);
		hit.collider.gameObject.animation["MRG_Fire_squat"].layer = 1;
		hit.collider.gameObject.animation.Play("MRG_Fire_squat");
		var a = UnityEngine.Random.Range(0,3);
		score+=10;
		Destroy(armyjeep,4.5f);
		enemycounter+=1;
		GameObject blood = (GameObject)Instantiate(LauncherRegdoll, hit.point, hit.transform.rotation);
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider.gameObject);
		
		Destroy(blood.gameObject,4);
		
	}
	
	/// <summary>
	/// Also counts without an animation check. The enemy is removed 0.1 s after the hit, and a
	/// Regdoll copy with the hit object's rotation stays for 4 s.
	/// </summary>
	public virtual void hitEnemy2(){
		
		Debug.DrawRay(transform.position , hit.point , Color.green);
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		
		var a = UnityEngine.Random.Range(0,3);
		score+=10;
		enemycounter += 1;
		
		GameObject blood = (GameObject)Instantiate(Regdoll,hit.point,hit.transform.rotation);
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider.gameObject, 0.1f);
		Destroy(blood.gameObject,4);
	}
	
	/// <summary>
	/// The IsPlaying check stops a second hit during the 0.8 s death clip from counting again.
	/// Layer 4 lets the death clip override clips on lower layers.
	/// </summary>
	public  virtual void hitEnemy3(){
		
		Debug.DrawRay(transform.position , hit.point , Color.green);
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		if(!hit.collider.gameObject.animation.IsPlaying("Daying_on_back")){
			var a = UnityEngine.Random.Range(0,3);
			score+=10;
			enemycounter+=1;
		}
		
		hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider.gameObject,0.8f);
		
	}
	
	/// <summary>
	/// Scores the same way as hitEnemy3, and also schedules truck to be destroyed 4.5 s later.
	/// </summary>
	public virtual void hitEnemy4(){
		
		Debug.DrawRay(transform.position , hit.point , Color.green);
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		if(!hit.collider.gameObject.animation.IsPlaying("Daying_on_back")){
			var a = UnityEngine.Random.Range(0,3);
			score+=10;
			enemycounter+=1;
		}
		
		hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider.gameObject,0.8f);
		Destroy(truck,4.5f);
		
	}
	
	/// <summary>
	/// Removing the collider at once keeps later rays from hitting this enemy. The check covers
	/// score and w, but enemycounter rises on every call.
	/// </summary>
	public virtual void hitEnemy5(){
		
		Debug.DrawRay(transform.position , hit.point , Color.green);
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		if(!hit.collider.gameObject.animation.IsPlaying("Daying_on_back")){
			var a = UnityEngine.Random.Range(0,3);
			score+=10;
			w=w+1;
		}
		
		enemycounter+=1;
		hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider,0);
		
		Destroy(hit.collider.gameObject,1);
	}
	
	/// <summary>
	/// The first scored hit sets the static t to 1, which switches the OilDrum1 table. enemycounter
	/// rises on every call, and the enemy is removed 1.2 s later.
	/// </summary>
	public  virtual void hitEnemy6(){
		
		Debug.DrawRay(transform.position , hit.point , Color.green);
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		
		if(!hit.collider.gameObject.animation.IsPlaying("Daying_on_back")){var a = UnityEngine.Random.Range(0,3);
			score+=10;
			t = 1;
		}
		
		enemycounter+=1;
		hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider,0);
		Destroy(hit.collider.gameObject,1.2f);
		
	}
	
	/// <summary>
	/// All counting sits inside the check. Each scored kill raises u, which shifts the OilDrum
	/// bonus table.
	/// </summary>
	public virtual void hitEnemy7(){
		
		Debug.DrawRay(transform.position , hit.point , Color.green);
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		
		if(!hit.collider.gameObject.animation.IsPlaying("Daying_on_back")){
			var a = UnityEngine.Random.Range(0,3);
			score+=10;
			enemycounter+=1;
			u=u+1;
		}
		
		hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider,0);
		Destroy(hit.collider.gameObject,1.2f);
		
	}
	
	/// <summary>
	/// Uses the same guarded scoring and 0.8 s removal as hitEnemy3.
	/// </summary>
	public  virtual void hitEnemy8(){
		
		Debug.DrawRay(transform.position , hit.point , Color.green);
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		
		if(!hit.collider.gameObject.animation.IsPlaying("Daying_on_back")){
			var a = UnityEngine.Random.Range(0,3);
			score+=10;
			enemycounter+=1;
		}
		
		hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider.gameObject,0.8f);
		
	}
	
	/// <summary>
	/// Follows the same flow as hitEnemy8.
	/// </summary>
	public  virtual void hitEnemy9(){
		
		Debug.DrawRay(transform.position , hit.point , Color.green);
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		
		if(!hit.collider.gameObject.animation.IsPlaying("Daying_on_back")){
			var a = UnityEngine.Random.Range(0,3);
			score+=10;
			enemycounter+=1;
		}
		
		hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider.gameObject,0.8f);
		
	}
	
	/// <summary>
	/// Guarded like hitEnemy3, but the body stays for 1 s.
	/// </summary>
	public virtual void hitTowerEnemy(){
		Debug.DrawRay(transform.position , hit.point , Color.green);
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		
		if(!hit.collider.gameObject.animation.IsPlaying("Daying_on_back")){
			var a = UnityEngine.Random.Range(0,3);
			score+=10;
			enemycounter+=1;
		}
		
		hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		bloodEffect = (GameObject)Instantiate(bloodSplash, hit.point, transform.rotation);
		Destroy(bloodEffect,1);
		Destroy(hit.collider.gameObject,1);
	}
	
	/// <summary>
	/// Hits 1 to 4 only spawn the fire effect. The fifth hit, counted across all HeliEnmies
	/// targets, kills whichever one was hit then: its death clip plays at 0.7 speed on layer 3, the
	/// object is removed after 1.5 s, and the shared count restarts at 0.
	/// </summary>
	public virtual void HitHeliEnemy(){
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		
		Destroy(fireEffect,0.25f);
		
		
		heliEnemyHealth++;
		if(heliEnemyHealth ==5){
			if(!hit.collider.animation.IsPlaying("Daying_squat")){
				Destroy(bloodEffect,1);
				score+=10;
				enemycounter+=1;
			}
			
			hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
			hit.collider.gameObject.animation["Daying_squat"].layer = 3;
			hit.collider.gameObject.animation.Play("Daying_squat");
			
			Destroy(hit.collider.gameObject,1.5f);
			heliEnemyHealth = 0;
		}
		
	}
	public virtual void SmokeEffct()
	{
		smokeEffect.SetActive (true);
	}
	/// <summary>
	/// Shows the large Android activity indicator before a scene load. The coroutine yields once
	/// and then ends without stopping the indicator.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);	
	}
	
	public virtual void onModuleFailedEvent()
	{
		loadDisplayAd ();
	}
	
	public static void loadDisplayAd()
	{
	}
	/// <summary>
	/// Draws the pressed resume style a few pixels off the real button. The flag clears on the
	/// first call after Time.time passes gfirstbtn, and resume has already set timeScale back to 1.
	/// </summary>
	public virtual void resumebtnfun(){
		GUI.Button(new Rect(SW*0.28f, SH*0.545f, SW*0.12f, SW*0.12f), String.Empty, guiSkin.customStyles[7]);
		
		if(Time.time > gfirstbtn){
			gamebtn_1 = false;
		}
		
	}
	
	public virtual void restartbtnfun(){
		GUI.Button(new Rect(SW*0.545f, SH*0.52f, SW*0.12f, SW*0.12f), String.Empty, guiSkin.customStyles[6]);
		
		if(Time.time > gfourthbtn){
			gamebtn_4 = false;
		}
		
	}
	
	/// <summary>
	/// The pause click sets gsecondbtn 0.1 s ahead, but DrawPauseDialog then holds timeScale at 0
	/// and Time.time stops. As a result the pressed pause icon stays drawn over the dialog until
	/// play resumes.
	/// </summary>
	public virtual void pausebtnfun(){
		GUI.Button(new Rect(SW*0.92f, SH*0.02f, SH*0.12f, SH*0.12f), String.Empty, guiSkin.customStyles[8]);
		if(Time.time > gsecondbtn){
			gamebtn_2 = false;
		}
		
	}
	
	public virtual void menubtnfun(){
		GUI.Button(new Rect(SW*0.328f, SH*0.52f, SW*0.12f, SW*0.12f), String.Empty, guiSkin.customStyles[9]);
		if(Time.time > gfifthbtn){
			gamebtn_5 = false;
		}
		
	}
	
	/// <summary>
	/// Draws customStyles[12] over the Next button. Like the others, its flag clears once Time.time
	/// passes the stored deadline.
	/// </summary>
	public virtual void nextbtnfun(){
		GUI.Button(new Rect(SW*0.575f, SH*0.465f, SH*0.24f, SH*0.24f), String.Empty, guiSkin.customStyles[12]);
		//Redbutton_Next
		if(Time.time > gsixbtn){
			gamebtn_6 = false;
		}
		
	}
	
	public virtual void backbtnfun(){
		GUI.Button(new Rect(SW*0.265f, SH*0.465f, SH*0.24f, SH*0.23f), String.Empty, guiSkin.customStyles[13]);
		//Redbutton_Back
		if(Time.time > gsevenbtn){
			gamebtn_7 = false;
		}
		
	}
	
	public virtual void menupausebtnfun(){
		GUI.Button(new Rect(SW*0.445f, SH*0.545f, SW*0.12f, SW*0.12f), String.Empty, guiSkin.customStyles[9]);
		if(Time.time > geightbtn){
			gamebtn_8 = false;
		}
		
	}
	
	public virtual void restartpausebtnfun(){
		GUI.Button(new Rect(SW*0.61f, SH*0.545f, SW*0.12f, SW*0.12f), String.Empty, guiSkin.customStyles[6]);
		if(Time.time > gninebtn){
			gamebtn_9 = false;
		}
		
	}
	
	public virtual void texSnipperbtnfun(){
		// x is shifted left by 0.5% of the zoom button's x, so at 1280x720 it is 1109.4 minus 5.5.
		GUI.Button(new Rect(SW -SH*0.237f -0.005f*(SW-SH*0.237f), SH*0.445f, SH*0.2f, SH*0.2f),texSnipper, guiSkin.customStyles[10]);
		if(Time.time > gtenbtn){
			gamebtn_10 = false;
		}
		
	}
}

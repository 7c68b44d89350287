/*
 * Runs a chain of eight missions, "M1" to "M8", in one scene, tracking score, health, a countdown
 * timer and three per-mission target counters, and showing or hiding the UI canvases, counter
 * texts, images and scene objects for whichever mission is current. The mission key is kept in
 * PlayerPrefs under "Missionrs" and the running score under "TotalScore"; Start reads both and
 * turns on the matching mission's objects. Each frame Update drains the timer, checks for death or
 * timeout, and runs the block for curMissions. That block turns bool flags cleared by
 * OnTriggerEnter into counter increments, and moves to the next mission key once the counters meet
 * that mission's goals. Win and fail paths start coroutines that play a sound, switch to a second
 * camera orbiting the player, pause time and show an ad on Android devices.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelManager : MonoBehaviour {
    /// <summary>
    /// Guards the fail branch in Update so FailSequence and the fail sound start only once after
    /// levelDecsion becomes 0; Start clears it.
    /// </summary>
    private bool levelfailed=false;
    public bool isBusy;
    public string BonusesName = "Coins";
	public Text Screentext;
	public Text CongLevelscore;
    public Text LevelscorePause;
    public Text pauseTotalscoretext;
	public Text faillevelscoretext;
    public Text CongTotalscore;
    public Text Failtotalscore;
    public Text[] targettext;
    public static int score = 0;
	public Alignment scoreAlignment;
	public bool EnableScoreText;
	public float rightOffset;
	public float bottomOffset;
	
	public bool EnableBonuses=false;
    public static int bonuses;
	public bool EnableBonusesPicture=false;
	public Texture2D BonusesPicture;
	public Alignment bonusesAlignment;
	public bool EnableTransferToNextLevelByScore = false;
	public int NecessaryScore;
	public bool ShowNecessaryScore = false;
	public bool DeleteScoreAfterLevel = false;
	public bool EnableTransferToNextLevelByBonuses=false;
	public int NecessaryAmountOfBonuses;
	public bool ShowNecessaryAmountOfBonuses = false;
	public bool DeleteBonusesAfterLevel = false;

	private bool completed = false;

    public bool EnableLives = true;
	public bool IncludeZeroLife = false;
    public int StartAmountOfLives = 3;
    public bool EachLevelTheSameAmountOfLives = false;
    public bool ShowAmountOfLives = false;
    public Alignment LivesAlignment;
    public bool EnableLifePicture = false;
    public Texture2D LifePicture;
    public static int lives = 3;

	public int PlayerStartHealth = 100;
	public int PlayerMaxHealth = 100;
	
	/// <summary>
	/// Seconds left on the mission countdown. Start sets it to 150, Update subtracts frame time and
	/// treats zero or below as failure, and Updatehealths adds reward time to it.
	/// </summary>
	private float timeRemaining;
	public float totalTime;
	public Scrollbar fuel;
	public float timebomb = 50f;
	public Scrollbar bar ;
	private float timeConsumed;
	public float slowtimeallowed;

	
	
	public bool EnableHealthPictures = false;
	public Texture2D HealthPicture;
	public Vector2 HealthPictureSize;

	public AudioClip CollectingBonusSound;
	
	public bool EnableGameObjectInActiveCheckPoint = false;
	public string GameObjectName;

	private string LevelName = "";

	public string MenuScene;

	public string[] LevelScenes;

	public string GameOverScene;

	public int scorePoints = 0;

	public int prevScore;
	public int levelScore = 0;

	/// <summary>
	/// Static copy of health that Update reads for the death check and the low-health warning. It
	/// is only refreshed when Updatehealth or Updatehealthrs runs, not when PlayerHealth is changed
	/// directly.
	/// </summary>
	public static int playerH;
    public static int playerMH;

	private Rect scoreR;
	private string scoreT;
	private Rect bonusesR;
	private bool onceLoad;
	private Rect livesR;

	private PlayerController playercon;

	/// <summary>
	/// Pending-event flags: true means nothing is waiting. OnTriggerEnter clears one when the
	/// player hits a matching layer, and the current mission's block in Update counts it once into
	/// a target counter, then sets it back to true. Start sets all nine to true.
	/// </summary>
	[HideInInspector]
	public bool human;
	[HideInInspector]
	public bool swimers;
	[HideInInspector]
	public bool yatch;
	[HideInInspector]
	public bool boat;
	[HideInInspector]
	public bool shark;
	[HideInInspector]
	public bool diamond;
	[HideInInspector]
	public bool crystal;
	[HideInInspector]
	public bool nami;
	[HideInInspector]
	public bool bed;

	void Awake ()
	{
	}

	/// <summary>
	/// targets, targets1 and targets2 are the three counters every mission block shows in its own
	/// targettext entries and compares with its goals; a negative count lowers them.
	/// </summary>
	public void UpdateTarget(int count){
		targets+=count;
	}
	public void UpdateTarget1(int count){
		
		targets1+=count;
	}
	public void UpdateTarget2(int count){
		
		targets2+=count;
	}
	/// <summary>
	/// Lowers health and also copies it into playerH, which is the value Update tests for death and
	/// low health.
	/// </summary>
	public void Updatehealth(int damage){
		
		// The bar divides by a fixed 100, not PlayerMaxHealth: 35 damage from 100 leaves 65 and a
		// bar size of 0.65.
		PlayerHealth-=damage;
		playerH=PlayerHealth;
		bar.size=PlayerHealth/100f;
	}

	/// <summary>
	/// Adds time to the countdown rather than to health. There is no upper cap, so 140 s plus 30 s
	/// gives 170 s, and fuel then shows full until the time falls below 150.
	/// </summary>
	public void Updatehealths(float seconds){
		
		timeRemaining+=seconds;
		

	}
	/// <summary>
	/// Raises health by the given amount with no cap at PlayerMaxHealth, and keeps playerH and the
	/// bar in step, as Updatehealth does.
	/// </summary>
	public void Updatehealthrs(int healing){
		
		PlayerHealth+=healing;
		playerH=PlayerHealth;
		bar.size=PlayerHealth/100f;
	}

	
	/// <summary>
	/// Cam2 looks at and orbits this object while it is enabled.
	/// </summary>
	public GameObject OurPlayer;
	public static Transform last_CP;
	public static bool enableGOinCP;
	public static string GOinCPName;
	public static string main_menu;
	
	
	public int targets = 0;
	public int targets1 = 0;
	public int targets2 = 0;
	/// <summary>
	/// Start copies targets here before the mission setup resets the counters to zero.
	/// </summary>
	public int totaltargets = 0;
	public GameObject target;
	public GameObject[] Images;


	public int PlayerHealth;

	public GameObject blodParticles;
	public GameObject BloodParticle;
	
	/// <summary>
	/// Cam1 is the play camera. Cam2 is turned on by FailSequence and orbits the player, and
	/// startMission switches back to Cam1.
	/// </summary>
	public Camera Cam1, Cam2;
	
	/// <summary>
	/// Per-run scores shown on the pause, win and fail panels. Each starts at 0 in Start, and
	/// UpdateScr adds the same amount to all three and to prevScore.
	/// </summary>
	private int pausescore;
	private int congscore;
	private int failscore;

	/// <summary>
	/// Loop counters kept as fields and reused by several loops in Start and Update.
	/// </summary>
	private int s2;
	private int s3;

	private int s1;
	private int s4;

	public AudioClip soundwin,soundfail;



	/// <summary>
	/// Indices used in this class: 0 by FailSequence, 3 at start, 4 by startMission, 5 as the low
	/// health or low time warning, 6 and 8 by house and house2, 7 by startLastMission. The array
	/// needs at least 9 entries, and Start hides the first 8.
	/// </summary>
	public Canvas[] Canvases;
	public GameObject[] WildAnimal;
	
	/// <summary>
	/// Order matters: the mission key is read first, every mission object is hidden, then only the
	/// current mission's set is turned on and TotalScore is written back.
	/// </summary>
	void Start ()
	{
		levelfailed=false;
		Advertisement.Initialize ("YOUR_GAME_ID", false);
		
		Screen.orientation = ScreenOrientation.Landscape;
		Time.timeScale=1;
		levelDecsion=-1;
		
		// PlayerPrefs.GetString returns an empty string for a missing key, so a first run falls
		// into the branch below and starts at "M1".
		curMissions=PlayerPrefs.GetString("Missionrs");
		
		if (string.IsNullOrEmpty(curMissions))
		{
			PlayerPrefs.SetString("Missionrs","M1");
			curMissions=PlayerPrefs.GetString("Missionrs");
		}//end of if	
		//------------------------------------


			questSystem.SetActive(true);
			cfpp.SetActive(true);
		
		nami = true;
		bed=true;
		human = true;
		swimers = true;
		yatch = true;
		boat = true;		
		shark = true;
		crystal = true;
		diamond = true;
	
		
		Cam1.enabled=true;
		Cam2.enabled=false;
		
		playercon = FindObjectOfType(typeof(PlayerController)) as PlayerController;
		// Both sizes are replaced shortly: SetHealth rescales bar by 100, and Update sets fuel
		// from timeRemaining every frame.
		fuel.size = timeRemaining;
		bar.size = PlayerHealth;
		
		SetHealth ();
		pausescore=0;
		congscore=0;
		failscore=0;

		playerH = PlayerHealth;
		
		totaltargets = targets;
		
		totalTime = timeRemaining;
		
		// 150 is also the divisor Update uses for the fuel bar, so a fresh countdown shows a full
		// bar.
		timeRemaining = 150;

		// This is the running total across missions. UpdateScr adds to it, and each mission
		// completion writes it back as "TotalScore", so it is loaded before scorePoints copies it.
		prevScore = PlayerPrefs.GetInt ("TotalScore");
		scorePoints = prevScore;
		Setscore ();
		// This overwrites the earlier copy of PlayerHealth, so until Updatehealth or
		// Updatehealthrs runs, the death check uses PlayerStartHealth.
		playerH = PlayerStartHealth;
		playerMH = PlayerMaxHealth;

		lives = StartAmountOfLives;
		//------------------update path game----------
		for (s1=0; s1<24; s1++)
		{
			WildAnimal[s1].SetActive(false);
			
		}
		for (int i=0; i<8; i++)
		{
			
			Canvases[i].enabled = false;
		}	
		
		for (int t=0; t<25; t++)
		{
			{
				targettext[t].enabled = false;
			}
		}
		
		for (int s=0; s<7; s++)
		{
			
			Images[s].SetActive(false);
			
		}
		for (s1=0; s1<25; s1++)
		{
			gameplayobj[s1].SetActive(false);
			
		}
		for (s1=0; s1<13; s1++)
		{
			crystals[s1].SetActive(false);
			
		}
		//--------------------------
		
		Canvases[3].enabled = true;
		
		// Each mission branch here turns on the same objects as that mission's setup block in
		// Update, resets the three counters and saves the current score.
		if(curMissions== "M1"){
			targettext[0].enabled=true;
			targettext[17].enabled=true;
			for (int ss=6; ss<10; ss++)
			{
				crystals[ss].SetActive(true);

			}
			for (s1=7; s1<12; s1++)
			{
				WildAnimal[s1].SetActive(true);
				
			}
			WildAnimal[1].SetActive(false);
			WildAnimal[2].SetActive(false);
			StartCoroutine (startMission());
			
			Images[0].SetActive(true);
			targets=0;
			targets1=0;
			targets2=0;
			PlayerPrefs.SetInt ("TotalScore", scorePoints);
			
		}
		
		//for level 2 .............
		if (curMissions=="M2" )
		{
			for (int a=0; a<6; a++)
			{
				crystals[a].SetActive(true);
				
			}
			for (s1=7; s1<12; s1++)
			{
				WildAnimal[s1].SetActive(true);
				
			}
			WildAnimal[1].SetActive(false);
			WildAnimal[2].SetActive(false);

			targettext[1].enabled=true;
			targettext[2].enabled=true;
			targettext[18].enabled=true;
			targettext[17].enabled=false;
			Cam2.enabled=false;
			Cam1.enabled=true;
			StartCoroutine (startMission());
			
			Images[1].SetActive(true);
			targets=0;
			targets1=0;
			targets2=0;
			questSystem.SetActive(true);
			cfpp.SetActive(true);
			PlayerPrefs.SetInt ("TotalScore", scorePoints);
			
		}
		//----------
		//level 3-----------
		if (curMissions=="M3" )
		{
			for (s1=7; s1<12; s1++)
			{
				WildAnimal[s1].SetActive(true);
				
			}
			WildAnimal[20].SetActive(true);
			WildAnimal[1].SetActive(true);
			WildAnimal[2].SetActive(true);

			gameplayobj[18].SetActive(true);
			gameplayobj[0].SetActive(true);
			gameplayobj[1].SetActive(true);

			StartCoroutine (startMission());
			Images[2].SetActive(true);
			Images[1].SetActive(false);
			targettext[3].enabled=true;
			targettext[4].enabled=true;
			targettext[19].enabled=true;
			targettext[18].enabled=false;
			targets=0;
			targets1=0;
			targets2=0;
			PlayerPrefs.SetInt ("TotalScore", scorePoints);
		}
		//level 4------------------------
		if (curMissions=="M4" )
		{

			
			StartCoroutine (startMission());
			Images[3].SetActive(true);

			targettext[5].enabled=true;
			targettext[6].enabled=true;
			targettext[7].enabled=true;
			targettext[20].enabled=true;
			targettext[19].enabled=false;


			for (s1=0; s1<12; s1++)
			{
				WildAnimal[s1].SetActive(true);
				
			}
			WildAnimal[20].SetActive(true);
			WildAnimal[21].SetActive(true);

			for(s2=0; s2<6; s2++)
			{
				gameplayobj[s2].SetActive(true);
			}
			gameplayobj[18].SetActive(true);
			gameplayobj[8].SetActive(true);
			targets=0;
			targets1=0;
			targets2=0;
			PlayerPrefs.SetInt ("TotalScore", scorePoints);
		}
		//level 5 -------------------------------------

		if(curMissions== "M5"){
			targettext[8].enabled=true;
			targettext[9].enabled=true;
			targettext[10].enabled=true;
			targettext[21].enabled=true;
			targettext[20].enabled=false;
			StartCoroutine (startMission());
			Images[4].SetActive(true);
			targets=0;
			targets1=0;
			targets2=0;
			
			for (s1=0; s1<24; s1++)
			{
				WildAnimal[s1].SetActive(true);
				
			}
			WildAnimal[18].SetActive(false);
			WildAnimal[19].SetActive(false);
			for(s2=7; s2<19; s2++)
			{
				gameplayobj[s2].SetActive(true);
			}

			PlayerPrefs.SetInt ("TotalScore", scorePoints);
		}
		//level 6 -------------------------------------
		if (curMissions=="M6" )
		{
			targettext[11].enabled=true;
			targettext[12].enabled=true;
			targettext[13].enabled=true;
			targettext[22].enabled=true;
			targettext[21].enabled=false;
			StartCoroutine (startMission());
			Images[5].SetActive(true);
			
			targets=0;
			targets1=0;
			targets2=0;
			
			WildAnimal[2].SetActive(true);
			WildAnimal[13].SetActive(true);
			WildAnimal[15].SetActive(true);
			WildAnimal[17].SetActive(true);

			WildAnimal[5].SetActive(true);
			WildAnimal[6].SetActive(true);
			WildAnimal[19].SetActive(true);
			WildAnimal[18].SetActive(true);

			WildAnimal[7].SetActive(true);
			WildAnimal[8].SetActive(true);
			WildAnimal[20].SetActive(true);
			
			gameplayobj[18].SetActive(true);
			
			
			PlayerPrefs.SetInt ("TotalScore", scorePoints);
		}
		//level 7 -------------------------------------------------
		if (curMissions=="M7" )
		{
			targettext[14].enabled=true;
			targettext[15].enabled=true;
			targettext[16].enabled=true;
			targettext[23].enabled=true;
			targettext[22].enabled=false;
			StartCoroutine (startMission());
			Images[6].SetActive(true);
			
			targets=0;
			targets1=0;
			targets2=0;
			
			for (s1=0; s1<18; s1++)
			{
				WildAnimal[s1].SetActive(true);
				
			}
			
			gameplayobj[7].SetActive(true);
			gameplayobj[8].SetActive(true);
			gameplayobj[9].SetActive(true);
			gameplayobj[10].SetActive(true);
			gameplayobj[11].SetActive(true);

			gameplayobj[2].SetActive(true);
			gameplayobj[3].SetActive(true);
			gameplayobj[4].SetActive(true);
			gameplayobj[5].SetActive(true);
			gameplayobj[6].SetActive(true);
			
			targettext[21].enabled=true;
			PlayerPrefs.SetInt ("TotalScore", scorePoints);
		}
		//level 8-------------------------------------------------
		if (curMissions=="M8" )
		{
			StartCoroutine (startMission());
			Images[8].SetActive(true);
			targets=0;
			targets1=0;
			targets2=0;
			
			PlayerPrefs.SetInt ("TotalScore", scorePoints);
			
		}
		
	}

	
	/// <summary>
	/// The total, prevScore, goes to four texts, and each panel gets its own per-run score. Update
	/// calls this every frame, so the texts always match the fields.
	/// </summary>
	public void Setscore(){
		Screentext.text=prevScore.ToString();
		pauseTotalscoretext.text = prevScore.ToString();
		CongTotalscore.text=prevScore.ToString();
		Failtotalscore.text=prevScore.ToString();
		 
		LevelscorePause.text=pausescore.ToString();
		faillevelscoretext.text = failscore.ToString();
		CongLevelscore.text=congscore.ToString();
		
	}

	public void SetHealth ()
	{
		bar.size = PlayerHealth/100f;
	}
	
	/// <summary>
	/// Records the current level as completed in the MadLevelManager profile, saves the score and
	/// sets completed.
	/// </summary>
	void MarkLevelCompleted()
	{
		MadLevelManager.MadLevelProfile.SetCompleted (MadLevelManager.MadLevel.currentLevelName, true);
		PlayerPrefs.SetInt ("TotalScore", scorePoints);
		
		completed = true;
	}


	/// <summary>
	/// Example: with prevScore 200, UpdateScr(50) makes prevScore and scorePoints 250 and adds 50
	/// to each panel score. Nothing is saved here; TotalScore is written only by Start, mission
	/// completion and MarkLevelCompleted.
	/// </summary>
	public void UpdateScr (int scr)

	{
		pausescore += scr;
		
		congscore += scr;
		failscore += scr;
		prevScore += scr;

		scorePoints = prevScore;
	}
	/// <summary>
	/// Grants 50 points and 30 extra seconds at once, then after 2 seconds of scaled time shows a
	/// Unity ad if one is ready on an Android device, or a fallback alert if not.
	/// </summary>
	IEnumerator WinReward()
	{
		UpdateScr(50);
		Updatehealths(30f);
		yield return new WaitForSeconds(2f);
		
		if(Application.platform == RuntimePlatform.Android && !Application.isEditor)
		{
			
			if(Advertisement.isReady())
			{
				Advertisement.Show();
			}
			else
			{
				LeadBoltWrapper.LoadAlert();
				
				
			}
		}

	}
	
	/// <summary>
	/// The 3-second wait comes before timeScale is set to 0 because WaitForSeconds counts scaled
	/// time and would never finish once time is frozen.
	/// </summary>
	IEnumerator FailSequence()
	{
		Cam1.enabled=false;
		Cam2.enabled=true;
		yield return new WaitForSeconds(3f);
		
		Canvases[0].enabled=true;
		
		Time.timeScale=0;
		if(Application.platform == RuntimePlatform.Android && !Application.isEditor)
		{
			
			if(Advertisement.isReady())
			{
				Advertisement.Show();
			}
			else
			{
				LeadBoltWrapper.LoadInterstitial();
				
				
				
			}
		}

	}


	/// <summary>
	/// Stopping first means isPlaying is false, so the win clip always replaces whatever the shared
	/// AudioSource was playing. The legacy audio property needs an AudioSource on this object.
	/// </summary>
	void Play_WIN()
	{
		audio.Stop ();
		
		if (!audio.isPlaying)
		{
			audio.clip =soundwin;
			audio.volume= 1;
			audio.Play();
			StartCoroutine   ("waitSeconds");
		}
	}		
	
	void Play_FAil()
	{
		audio.Stop ();
		if (!audio.isPlaying)
		{
			audio.clip =soundfail;
			audio.volume= 1;
			audio.Play();	
			StartCoroutine  ("waitSeconds");
		}
	}	
	bool soundPlayed;
	/// <summary>
	/// soundPlayed stays true for 2 seconds of scaled time after a win or fail clip starts.
	/// </summary>
	IEnumerator  waitSeconds()
	{
		soundPlayed = true;
		yield return new WaitForSeconds(2);
		
		soundPlayed = false;
		
		
	}

	/// <summary>
	/// Starts false, so after Start the M1 setup block in Update is skipped, while the M2 block's
	/// setup runs on its first frame.
	/// </summary>
	bool evenMissionSetUp = false;

	/// <summary>
	/// Shows Canvases[4], then after 3 seconds of scaled time restores normal time and the play
	/// camera; Canvases[4] stays enabled afterwards.
	/// </summary>
	IEnumerator startMission()
	{
		Canvases[4].enabled = true;
		yield return new WaitForSeconds(3f);
		Time.timeScale=1;
		Cam2.enabled=false;
		Cam1.enabled=true;		
	}

	public int levelDecsion;//level variable 0-lost, 1-win, -1-play
	/// <summary>
	/// house and house2 each show one canvas for 5 seconds of scaled time and then hide it.
	/// </summary>
	IEnumerator house()
	{
		
		Canvases[6].enabled=true;
		yield return new WaitForSeconds(5f);
		Canvases[6].enabled=false;
	}	
	IEnumerator house2()
	{
		
		Canvases[8].enabled=true;
		yield return new WaitForSeconds(5f);
		Canvases[8].enabled=false;
	}
	
	/// <summary>
	/// This is the M8 variant of startMission. It uses Canvases[7] and hides it again afterwards.
	/// </summary>
	IEnumerator startLastMission()
	{
		Canvases[7].enabled=true;
		yield return new WaitForSeconds(3f);
		Cam2.enabled=false;
		Cam1.enabled=true;
		Canvases[7].enabled=false;
		Time.timeScale=1;
	}
	/// <summary>
	/// Per frame: camera orbit, win and fail handling, health and score display, the death check,
	/// the countdown, then the current mission block.
	/// </summary>
	void Update ()
	{
		if (Cam2.enabled)
		{
			// Cam2 faces the player, then turns about the vertical axis through the player at 5
			// degrees per second.
			Cam2.transform.LookAt(OurPlayer.transform.position);
			Cam2.transform.RotateAround (OurPlayer.transform.position, Vector3.up, Time.deltaTime * 5);
		}

		if (levelDecsion == 1 )
		{
			// While levelDecsion stays 1, a new WinReward starts every frame, since nothing
			// here resets it.
			StartCoroutine (WinReward());
			
			
			
		}
		// The fail branch runs one frame after levelDecsion is set to 0, because the checks that
		// set it come later in this method.
		if (levelDecsion == 0 && !levelfailed)
		{
			StartCoroutine (FailSequence());
			Play_FAil();

			levelfailed=true;
		

		}
		SetHealth ();
		bar.size =PlayerHealth/100f;
		Setscore ();
		
		// Sends "Die" every frame while playerH is at or below zero. It needs an object tagged
		// "Player", since FindGameObjectWithTag returns null otherwise.
		if (playerH <= 0)
		{
			
			GameObject.FindGameObjectWithTag ("Player").SendMessage ("Die");
			
			levelDecsion = 0;
		}



		// The warning canvas shows for health in (15, 20] and hides above 20. Below 15 it is left
		// as it was, and the time check further down also writes this canvas later in the frame.
		if (playerH <= 20 && playerH >15 ) {

			Canvases[5].enabled=true;
		} else if (playerH > 20) {

			Canvases[5].enabled=false;
		}
		
		
		
		// The countdown stops once it reaches zero or below. fuel shows the fraction of 150
		// seconds: 75 seconds left gives a size of 0.5.
		if (timeRemaining > 0)
			
		{
			timeRemaining -= Time.deltaTime;
			
			fuel.size = timeRemaining/150;
			
		}
		timeConsumed =totalTime- timeRemaining;
		if (timeRemaining <= 15 && timeRemaining >10) {
			
			Canvases[5].enabled=true;
		} else if (timeRemaining > 15) {
			Canvases[5].enabled=false;
		}
		
		
		// A timeout fails the mission the same way death does.
		if (timeRemaining <= 0)
		{
			
			levelDecsion = 0;
			
		}
		

		// M1 counts the layer-8 pickups that OnTriggerEnter adds to targets directly; four of them
		// win.
		if(curMissions== "M1"){
			targettext[0].enabled=true;
			targettext[0].text=targets.ToString();
			targettext[17].enabled=true;
			// evenMissionSetUp flips at each mission change: an even mission's setup sets it true and
			// an odd one's sets it false. A mission's setup block runs only while the flag still
			// holds the value the previous mission left, so the setup does not repeat every frame.
			if (evenMissionSetUp)

			{
				for (int ss=6; ss<10; ss++)
				{
					crystals[ss].SetActive(true);
				}
				for (s1=7; s1<12; s1++)
				{
					WildAnimal[s1].SetActive(true);
					
				}
				WildAnimal[1].SetActive(false);
				WildAnimal[2].SetActive(false);
				targets=0;
				targets1=0;
				targets2=0;
				questSystem.SetActive(true);
				cfpp.SetActive(true);
				evenMissionSetUp = false;
			}
			
			
			// curMissions switches at once, and the mission blocks are separate if statements, so
			// the M2 block below already runs in this same frame.
			if(curMissions== "M1"&&targets>=4)
			{
				StartCoroutine (WinReward());
				Play_WIN();
				
				PlayerPrefs.SetInt ("TotalScore", scorePoints);
				
				PlayerPrefs.SetString("Missionrs","M2");
				
				curMissions= PlayerPrefs.GetString("Missionrs");
			}
		}
		
		// M2 counts diamonds (layer 9) into targets and crystals (layer 10) into targets1, at 50
		// points each. Three of each shows crystals[12], and reaching it (layer 11 clears bed)
		// completes the mission.
		if (curMissions=="M2" )
		{
			
			Images[1].SetActive(true);
			Images[0].SetActive(false);
			targettext[1].enabled=true;
			targettext[2].enabled=true;
			targettext[18].enabled=true;
			targettext[17].enabled=false;
			
			targettext[1].text=targets.ToString();
			targettext[2].text=targets1.ToString();
			
			if(!evenMissionSetUp)
			{
				for (int a=0; a<6; a++)
				{
					crystals[a].SetActive(true);
				}
				for (s1=7; s1<12; s1++)
				{
					WildAnimal[s1].SetActive(true);

				}
				WildAnimal[1].SetActive(false);
				WildAnimal[2].SetActive(false);
				StartCoroutine (startMission());
				targets=0;
				targets1=0;
				targets2=0;
				questSystem.SetActive(true);
				cfpp.SetActive(true);
				evenMissionSetUp = true;
			}
			if (!diamond)
			{
				
				UpdateTarget (1);
				UpdateScr (50);
				diamond=true;
			}
			if (!crystal)
			{
				
				UpdateTarget1 (1);
				UpdateScr (50);
				crystal=true;
			}
			if (targets>=3 && targets1>=3)
			{
				crystals[12].SetActive(true);
				Images[1].SetActive(false);
			targettext[24].enabled=true;
			}
			
			
			// bed is set back to true so this completion runs once.
			if(curMissions=="M2" && !bed)
			{
				
				StartCoroutine (WinReward());
				
				PlayerPrefs.SetInt ("TotalScore", scorePoints);
				Play_WIN();
				PlayerPrefs.SetString("Missionrs","M3");
				
				curMissions= PlayerPrefs.GetString("Missionrs");
				bed=true;
			}
			
		}
		
		// M3 counts human into targets and shark into targets1, and one of each wins.
		if ( curMissions=="M3" )
		{
			targettext[24].enabled=false;
			Images[2].SetActive(true);
			Images[1].SetActive(false);
			targettext[3].enabled=true;
			targettext[4].enabled=true;
			targettext[19].enabled=true;
			targettext[18].enabled=false;
			
			targettext[3].text=targets.ToString();
			targettext[4].text=targets1.ToString();
			if(evenMissionSetUp)
			{
				for (s1=7; s1<12; s1++)
				{
					WildAnimal[s1].SetActive(true);
					
				}
				WildAnimal[1].SetActive(true);
				WildAnimal[2].SetActive(true);
				WildAnimal[20].SetActive(true);

				gameplayobj[18].SetActive(true);
				gameplayobj[0].SetActive(true);
				gameplayobj[1].SetActive(true);
				StartCoroutine (startMission());
				targets=0;
				targets1=0;
				targets2=0;
				questSystem.SetActive(true);
				cfpp.SetActive(true);
				evenMissionSetUp = false;
			}

			if (!human)
			{
				UpdateTarget (1);
				human=true;
			}
			if (!shark)
			{
				
				UpdateTarget1 (1);
				shark=true;
			}
			
			if (curMissions=="M3" && targets>=1 && targets1>=1)
			{
				
			
				StartCoroutine (WinReward());
			
				Play_WIN();
				
				PlayerPrefs.SetInt ("TotalScore", scorePoints);
				PlayerPrefs.SetString("Missionrs","M4");
				
				curMissions= PlayerPrefs.GetString("Missionrs");
				
				
			}
			
			
			
		}
		
		// M4 counts shark, swimers and human into the three counters; the goals are 1, 2 and 2.
		if (curMissions=="M4" )
		{
			
			
			targettext[5].enabled=true;
			targettext[6].enabled=true;
			targettext[7].enabled=true;
			targettext[20].enabled=true;
			targettext[19].enabled=false;
			
			targettext[5].text=targets.ToString();
			targettext[6].text=targets1.ToString();
			targettext[7].text=targets2.ToString();
			
			Images[3].SetActive(true);
			Images[2].SetActive(false);
			if(!evenMissionSetUp)
			{
				for (s1=0; s1<12; s1++)
				{
					WildAnimal[s1].SetActive(true);
					
				}
				WildAnimal[20].SetActive(true);
				WildAnimal[21].SetActive(true);

				for(s2=0; s2<6; s2++)
				{
					gameplayobj[s2].SetActive(true);
				}
				gameplayobj[18].SetActive(true);
				gameplayobj[8].SetActive(true);
				StartCoroutine (startMission());
				targets=0;
				targets1=0;
				targets2=0;
				questSystem.SetActive(true);
				cfpp.SetActive(true);
				evenMissionSetUp = true;
			}
			if (!shark)
			{
				
				UpdateTarget (1);
				shark=true;
			}
			if (!swimers)
			{
				
				UpdateTarget1 (1);
				swimers=true;
			}

			if (!human)
			{
				
				UpdateTarget2 (1);
				human=true;
			}
			
			if (curMissions=="M4" && targets>=1 && targets1>=2 && targets2>=2)
				
			{
				
				StartCoroutine (WinReward());
				Play_WIN();


				PlayerPrefs.SetInt ("TotalScore", scorePoints);
				PlayerPrefs.SetString("Missionrs","M5");
				
				curMissions= PlayerPrefs.GetString("Missionrs");
				
				
			}
			
		}
		
		// M5 counts shark, boat and yatch; the goals are 2, 2 and 2.
		if  (curMissions== "M5")

		{
			
			targettext[8].enabled=true;
			targettext[9].enabled=true;
			targettext[10].enabled=true;
			targettext[21].enabled=true;
			targettext[20].enabled=false;
			
			targettext[8].text=targets.ToString();
			targettext[9].text=targets1.ToString();
			targettext[10].text=targets2.ToString();
			
			Images[4].SetActive(true);
			Images[3].SetActive(false);
			
			if(evenMissionSetUp)
			{
				for (s1=0; s1<24; s1++)
				{
					WildAnimal[s1].SetActive(true);
					
				}
				WildAnimal[18].SetActive(false);
				WildAnimal[19].SetActive(false);
				for(s2=7; s2<19; s2++)
				{
					gameplayobj[s2].SetActive(true);
				}
				StartCoroutine (startMission());
				targets=0;
				targets1=0;
				targets2=0;
				cfpp.SetActive(true);
				evenMissionSetUp = false;
			}
			
			if (!shark)
			{
				
				UpdateTarget (1);
				shark=true;
			}
			if (!boat)
			{
				
				UpdateTarget1 (1);
				boat=true;
			}
			if (!yatch)
			{
				
				UpdateTarget2 (1);
				yatch=true;
			}
			
			if (curMissions=="M5" && targets>=2 && targets1>=2 && targets2>=2)

				
			{
				StartCoroutine (WinReward());
				Play_WIN();
				
				PlayerPrefs.SetInt ("TotalScore", scorePoints);
				
				
				PlayerPrefs.SetString("Missionrs","M6");
				
				curMissions= PlayerPrefs.GetString("Missionrs");
				
			}
			
		}
		
		// M6 counts nami, swimers and boat; the goals are 1, 2 and 3.
		if (curMissions=="M6" )
		{
			
			targettext[11].enabled=true;
			targettext[12].enabled=true;
			targettext[13].enabled=true;
			targettext[22].enabled=true;
			targettext[21].enabled=false;
			
			targettext[11].text=targets.ToString();
			targettext[12].text=targets1.ToString();
			targettext[13].text=targets2.ToString();
			
			Images[5].SetActive(true);
			Images[4].SetActive(false);
			
			
			if(!evenMissionSetUp)
			{
				for (s1=0; s1<24; s1++)
				{
					WildAnimal[s1].SetActive(true);
					
				}
				for(s2=10; s2<18; s2++)
				{
					gameplayobj[s2].SetActive(true);
				}
				StartCoroutine (startMission());
				targets=0;
				targets1=0;
				targets2=0;
				questSystem.SetActive(true);
				cfpp.SetActive(true);
				evenMissionSetUp = true;
			}
			
			if (!nami)
			{
				
				UpdateTarget (1);
				nami=true;
			}
			if (!swimers)
			{
				
				UpdateTarget1 (1);
				swimers=true;
			}


			if (!boat)
			{
				
				UpdateTarget2 (1);
				boat=true;
			}
			
			if (curMissions=="M6" && targets>=1 && targets1>=2 && targets2>=3)
				
			{
				StartCoroutine (WinReward());
				Play_WIN();
				PlayerPrefs.SetInt ("TotalScore", scorePoints);
				PlayerPrefs.SetString("Missionrs","M7");
				
				curMissions= PlayerPrefs.GetString("Missionrs");
				
			}
			
		}
		
		// M7 counts human, nami and yatch with goals of 1, 2 and 3, and moves to "M8".
		if (curMissions=="M7" )
		{
			
			targettext[14].enabled=true;
			targettext[15].enabled=true;
			targettext[16].enabled=true;
			targettext[23].enabled=true;
			targettext[22].enabled=false;
			
			targettext[14].text=targets.ToString();
			targettext[15].text=targets1.ToString();
			targettext[16].text=targets2.ToString();
			
			Images[6].SetActive(true);
			Images[5].SetActive(false);
			
			
			if(evenMissionSetUp)
			{
				for (s1=0; s1<24; s1++)
				{
					WildAnimal[s1].SetActive(true);
					
				}
				for(s2=7; s2<19; s2++)
				{
					gameplayobj[s2].SetActive(true);
				}
				StartCoroutine (startMission());
				targets=0;
				targets1=0;
				targets2=0;
				questSystem.SetActive(true);
				cfpp.SetActive(true);
				evenMissionSetUp = false;
			}
			
			
			if (!human)
			{
				
				UpdateTarget (1);
				human=true;
			}
			if (!nami)
			{
				
				UpdateTarget1 (1);
				nami=true;
			}
			if (!yatch)
			{
				
				UpdateTarget2 (1);
				yatch=true;
			}
			
			if (curMissions=="M7" && targets>=1 && targets1>=2 && targets2>=3
			    )
				
			{
				StartCoroutine (WinReward());
				Play_WIN();
				PlayerPrefs.SetInt ("TotalScore", scorePoints);
				PlayerPrefs.SetString("Missionrs","M8");
				
				curMissions= PlayerPrefs.GetString("Missionrs");
				
			}
			
		}
		
		// M8 has no completion check here; it only runs its one-time setup with startLastMission.
		if (curMissions=="M8" )
		{
			
			
			
			Images[9].SetActive(false);
			if(!evenMissionSetUp)
			{
				for (s1=0; s1<24; s1++)
				{
					WildAnimal[s1].SetActive(true);
					
				}
				StartCoroutine (startLastMission());
				targets=0;
				targets1=0;
				targets2=0;
				questSystem.SetActive(true);
				cfpp.SetActive(true);
				evenMissionSetUp = true;
			}

		}
		
		
	}
	
	
	/// <summary>
	/// Maps the other object's layer to an event: 14 swimers, 15 human, 22 yatch and 23 boat clear
	/// a flag; 8, 9, 10 and 11 are pickups that are hidden on contact. An object has one layer, so
	/// at most one branch runs per contact.
	/// </summary>
	void OnTriggerEnter (Collider collision)
	{
		if(collision.gameObject.layer == 14)
		{
			
			swimers=false;
			
		}
		
		
		if(collision.gameObject.layer == 15)
		{	
			
			human=false;
			
		}
		
		if(collision.gameObject.layer == 22)
		{	
			yatch=false;
		}
		if(collision.gameObject.layer == 23)
		{	
			boat=false;
		}
		
		
		
		
		// Layer-8 pickups add to targets directly, in any mission, and also give 25 seconds and 50
		// points.
		if(collision.gameObject.layer == 8)
		{	
			Play_WIN();
			
			collision.gameObject.SetActive(false);
			
			
			UpdateTarget (1);
			
			Updatehealths(25f);
			UpdateScr (50);
		}
		
		// Clearing crystal lets the M2 block count this pickup on the next frame.
		if(collision.gameObject.layer == 10)
		{	
			Play_WIN();
			
			collision.gameObject.SetActive(false);
			crystals[10].SetActive(true);
			
			crystal=false;
			crystals[10].SetActive(true);
			
			Updatehealths(25f);
		}
		
		if(collision.gameObject.layer == 9)
		{	
			Play_WIN();
			collision.gameObject.SetActive(false);
			
			crystals[11].SetActive(true);
			diamond=false;
			crystals[11].SetActive(true);
			Updatehealths(25f);
		}
		
		
		// Hides crystals 10 to 12 and clears bed, which the M2 block treats as mission completion.
		if(collision.gameObject.layer == 11)
		{	
			Play_WIN();
			collision.gameObject.SetActive(false);
			
			crystals[10].SetActive(false);
			crystals[11].SetActive(false);
			crystals[12].SetActive(false);
			bed=false;
			
			Updatehealths(25f);
		}
		
	}

	
	/// <summary>
	/// Uses the same AudioSource as the win and fail sounds, so it replaces whichever clip is
	/// playing.
	/// </summary>
	public void BonusCollected()
	{
		audio.clip = CollectingBonusSound;
		audio.Play();
	}
	public static string unisc;
	/// <summary>
	/// questSystem and cfpp are turned on by Start and by most mission setup blocks.
	/// </summary>
	public GameObject questSystem;
	public GameObject cfpp;

	public GameObject backgroundeffect;

	/// <summary>
	/// Start hides the first 25 entries, and the mission setups turn on index ranges up to 18.
	/// </summary>
	public GameObject[] gameplayobj;

	//---------objective 2-------
	public GameObject[] crystals;
	
	/// <summary>
	/// One of "M1" to "M8", mirroring the PlayerPrefs key "Missionrs"; every mission branch
	/// compares against these exact strings.
	/// </summary>
	public string curMissions;
	
}

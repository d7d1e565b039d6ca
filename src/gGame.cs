using UnityEngine;

public class gGame : MonoBehaviour
{
	private int 		p_maxLevel		= 6;				// MAX LEVELS
	
	private int 		p_currentLevel	= 1;				// current level
	private int 		p_endedLevel	= 0;				// ended level
	
	public 	int 		p_Score			= 0;				// current Score
	private int 		p_ScoreNeed		= 0;				// Score need to win
	
	private int 		p_Money			= 0;				// current Money
	
	public 	int 		p_Time			= 0;				// current Time left
	private int 		p_TimeNeed		= 0;				// Time given for the level
	private int			p_levelStars	= 0;				// stars for level
	
	private float 		myTimer			= 0.0f			;	//
	private bool		pause			= false			;	// pause/unpause, change state
	
	public GameObject 	screenGame		;					// game ui
	public GameObject 	screenPause		;					// puase ui
	public GameObject 	screenWin		;					// win ui
	public GameObject 	screenLose		;					// lose ui
	
	public GameObject	player			;					//player :D
	bool				lvlEnder;
	Transform pppoint;
	
	
	void Start()
	{
		
		
		
		LoadPlayerData();									// load player data
		
		
		
		Resources.UnloadUnusedAssets();						// optimization of memory
		
		
		// Overwrites the score read by LoadPlayerData, so every level starts from zero.
		p_Score = 0;										//<--- START score of level
		// Level 3, for example, needs 6 points.
		p_ScoreNeed = p_currentLevel*2;						//<--- NEED SCORES to win
		// Seconds on the clock; the star thresholds in Win are measured against this value.
		p_TimeNeed = 10000;
		myTimer = p_TimeNeed;								//<--- NEED TIME
		
		Debug.Log ("p_currentLevel@"+p_currentLevel.ToString ());
		// With zero points and a need of at least 2, this cannot win at start.
		AddScore (0);										// default value
		
		
		
	}
	
	
	public void NextLvl()	{
		
		SetPause(false);													// unpause for the next scene
		PlayerPrefs.SetInt("pclevel", p_currentLevel+1);					// play it as the next level
		Application.LoadLevel(Application.loadedLevel+1);					// load new lvl
		
	}
	void Update()
	{
		// UPDATING TIME!!!
		if(!pause) { TimerUpd() ;	}
	}
	
	// update Timer and show it
	void TimerUpd()
	{
		
		myTimer -= Time.deltaTime;											// every frame update time
		
		// if time is 0:00 you lose
		if(myTimer<=0)
		{
			myTimer = 0;
			// lvlEnder makes Lose run once even though the timer stays at zero.
			if(lvlEnder==false)
			{
				Lose();
				lvlEnder = true;
			}
			
		}
		
		// every 5th frame update the time values
		if (Time.frameCount % 5 == 0)
		{
			// p_Time can lag myTimer by up to four frames and stays 0 until the first refresh.
			p_Time = (int)myTimer;									// ahh every 5 frames update seconds
			
			int hundredths = (int)((myTimer%1)*100);				// ahh every 5 frames update hundredths of a second
			string timeText = p_Time.ToString ()+":"+hundredths.ToString ();
			
		}
		
	}
	
	// return Level to use in level generator
	public int GetLevel()
	{
		return p_currentLevel;												// ahh return level
		
	}
	public void AddScore(int score)
	{
		p_Score+=score;
		if(p_Score >= p_ScoreNeed)
		{
			Win();
		}
		
	}
	/// <summary>
	/// Scene 1 is the level-select scene, the same one LoadLevelsMenu opens.
	/// </summary>
	public void LoadMenu()
	{
		// set pause for next scene
		SetPause(false);
		// load scene 1
		Application.LoadLevel(1);
		
	}
	
	public void LoadLevelsMenu()
	{
		SetPause(false);
		// load levels
		Application.LoadLevel(1);
		
		
	}
	
	public void ReloadLevel()
	{
		
		// Time.timeScale is global and survives scene loads, so it is reset before leaving a
		// paused scene.
		SetPause(false);					// set pause on unpause to load game again
		Time.timeScale = 1;					// continue
		
		// load this level's scene again
		Application.LoadLevel(Application.loadedLevel);
	}
	
	// Level ended by reaching the needed score
	public void Win()
	{
		player.SetActive (false);
		Debug.Log ("Finished level:");
		// The ended level only ever rises, so replaying an earlier level keeps unlocked progress.
		if( p_currentLevel > p_endedLevel )	{	p_endedLevel = p_currentLevel; 	}
		Debug.Log (p_currentLevel);
		
		
		// p_Time is seconds left out of 10000, so winning within 80 s gives 3 stars, within 130 s
		// gives 2, and within 200 s gives 1.
		if(p_Time>9920)	{ 		p_levelStars = 3; }
		else if(p_Time>9870)	{ 		p_levelStars = 2; }
		else if(p_Time>9800)	{ 		p_levelStars = 1; }
		else					{				p_levelStars = 0; }
		
		SetLevelStar (p_levelStars);			// stars for level
		
		SavePlayerData ();
		
		
		screenWin.SetActive			(true);				// SHOW WIN UI!
		screenPause.SetActive		(false);			// hide pause
		screenGame.SetActive		(false);			// hide gui
		
		
		SetPause(true);										// set pause
		
		
		
	}
	
	// Level ended by running out of time
	// NO STARS
	public void Lose()
	{
		player.SetActive (false);
		Debug.Log ("losed level:");
		Debug.Log (p_currentLevel);
		
		screenWin.SetActive			(false);				// hide win ui
		screenPause.SetActive		(false);			// hide pause
		screenGame.SetActive		(false);			// hide gui
		screenLose.SetActive		(true);
		
		
		SetPause(true);										// set pause
	}
	
	
	public void SetPause(bool state)					// set and unpause
	{
		pause = state;
		// A zero time scale also freezes Time.deltaTime; the pause flag separately stops TimerUpd.
		if(pause)	{ Time.timeScale = 0; 	}
		else		{ Time.timeScale = 1; 			}
		
	}
	
	public bool isPaused()								// return pause
	{
		return pause;
		
	}
	
	// get level star ( 0-3 )
	int GetLevelStar()
	{
		// Returns 0 for a level with no saved key.
		int star = 0;
		string skey = "lvl" + p_currentLevel.ToString ();
		if(PlayerPrefs.HasKey (skey))
		{
			star = PlayerPrefs.GetInt (skey);
		}
		
		return star;
	}
	
	// set star
	void SetLevelStar(int stars)
	{
		int star = 0;
		string skey = "lvl" + p_currentLevel.ToString ();
		// Keeps the best result: a lower star count never replaces a higher saved one.
		if(PlayerPrefs.HasKey (skey))
		{
			star = PlayerPrefs.GetInt (skey);
			if(star<stars)	{	PlayerPrefs.SetInt (skey, stars);
				Debug.Log ("saved stars: "); Debug.Log (stars);
			}
		}
		else
		{
			
			PlayerPrefs.SetInt (skey, stars);
			Debug.Log ("saved stars: "); Debug.Log (stars);
		}
		
		
		
	}
	
	// load player data, 
	// current level
	// level played
	private void LoadPlayerData()
	{
		// current level
		if(PlayerPrefs.HasKey("pclevel"))
		{
			p_currentLevel = PlayerPrefs.GetInt("pclevel");
		}
		
		// ended lvl
		if(PlayerPrefs.HasKey("pelevel"))
		{
			p_endedLevel = PlayerPrefs.GetInt("pelevel");
		}
		
		// score
		if(PlayerPrefs.HasKey("pscore"))
		{
			p_Score = PlayerPrefs.GetInt("pscore");
		}
		
		// money
		if(PlayerPrefs.HasKey("pmoney"))
		{
			p_Money = PlayerPrefs.GetInt("pmoney");
		}
		
	}
	
	// save player data
	private void SavePlayerData()
	{
		
		PlayerPrefs.SetInt("pclevel", p_currentLevel);			// current level progress
		
		PlayerPrefs.SetInt("pelevel", p_endedLevel);			// ended lvl
		
		PlayerPrefs.SetInt("pscore", p_Score);				// score
		
		PlayerPrefs.SetInt("pmoney", p_Money);				// money
		
		// save now to the memory
		PlayerPrefs.Save();
	}
	
}

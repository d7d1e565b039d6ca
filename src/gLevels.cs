using UnityEngine;
using UnityEngine.UI;

public class gLevels : MonoBehaviour
{
	private int 		p_maxLevel		= 10;				// MAX LEVELS
	
	private int 		p_currentLevel	= 1;				// current level
	private int 		p_endedLevel	= 0;				// ended level
	
	private int 		p_Score			= 0;				// current Score
	private int 		p_Money			= 0;				// current Money
	
	
	public Sprite		blocked;							// need sprite to lock level btns
	public Sprite[]		star;								// sprites of stars
	public GameObject[]	btn;								// btns for levels
		
	public GameObject	load;
	void Start()
	{
		
		LoadPlayerData();									// load player data
		Debug.Log ("Ended levels: ");						// LOG
		Debug.Log (p_endedLevel);
		// Only the first six buttons are updated, so btn needs at least six entries.
		UpdateStars (6);
	}
	
	// update stars and unlock
	private void UpdateStars(int n)
	{
		for(int a=0; a<n; a++)
		{
			// Button a is level a+1. With p_endedLevel 2, buttons 0 to 2 are open, button 2 shows
			// star[0], and buttons from 3 on are locked with star[4].
			if(a>p_endedLevel || (a+1)>p_maxLevel)
			{
				
				btn[a].transform.FindChild ("Image").GetComponent<Image>().sprite		= this.star[4];				//set initial state of stars back on lvl2-6
				
				btn[a].transform.FindChild ("Text").gameObject.SetActive				(false);					// deactivate b/c locked
				
				btn[a].GetComponent<Image>().sprite									= this.blocked;
				
			}			
			else if(a==p_endedLevel)
			{
				btn[a].transform.FindChild ("Image").GetComponent<Image>().sprite		= this.star[0];
				
			}
			else
			{
				
				int starsUsed =0;
				int b = a+1;
				string skey = "lvl" + b.ToString ();
				if(PlayerPrefs.HasKey (skey))
				{
					starsUsed = PlayerPrefs.GetInt (skey);
				}
				// Counts outside 0 to 3 leave the button sprite as it was.
				if(starsUsed>=0 && starsUsed<4)
					btn[a].transform.FindChild ("Image").GetComponent<Image>().sprite		= this.star[starsUsed];
				
				// updating stars
			}
			
			
		}
		
		
		
	}
	
	// load game level
	public void LoadGame(int id)
	{
		// id is 1-based; with p_endedLevel 2, levels 1 to 3 can be started.
		if(id<=p_endedLevel+1 && id<=p_maxLevel)			// if it isnt locked and within the max levels
		{
			p_currentLevel = id;							// set current level
			// The game scene reads "pclevel" in its Start; the other values are written back as
			// loaded.
			SavePlayerData();								// save current level to the memory player
			load.SetActive(true);
			Application.LoadLevel(2);						// load open game level
		}
	}
	public void LoadMenu()
	{
		Application.LoadLevel(0);							// load menu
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
		
		PlayerPrefs.SetInt("pmoney", p_Money);
		
		// money
		
		// save now to the memory
		PlayerPrefs.Save();
	}
	
}

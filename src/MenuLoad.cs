using UnityEngine;

public class MenuLoad : MonoBehaviour
{

	
	
	public int Scores;
	public GameObject readygo;
	public 	int ScorestoWin;
	public static MenuLoad Instance {get;private set;}
	
	
	public void Awake()
	{
		Instance = this;
	}
	
	
	void Start()
	{
		
	}
	
	
	public void MLoad()
	{
		Application.LoadLevel (0);
	}
	
	public void TheseLoad()
	{
		
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void go()
	{
		readygo.SetActive (false);
	}
	
	public void Win()
	{
		
		GameObject.Find ("Camera").GetComponent<gGame>().Win ();
	}
	
	void Update()
	{
	
		// Exact equality: a score that skips past ScorestoWin never triggers Win, and while the
		// two are equal Win runs every frame.
		if(Scores==ScorestoWin)
		{
			
			Win ();
		}
	}
	
}

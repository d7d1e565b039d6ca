/*
 * Keeps a per-scene score and fires one win when Scores reaches ScorestoWin, handing it to the
 * gGame on the object named "Camera".
 */
using UnityEngine;

public class MenuLoad : MonoBehaviour
{

	
	
	public int Scores;
	public GameObject readygo;
	public 	int ScorestoWin;
	public static MenuLoad Instance {get;private set;}
	bool won;
	
	
	public void Awake()
	{
		// If several instances wake, the last one to do so is the one stored here.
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
	
		// Wins once, when the score reaches or skips past ScorestoWin.
		if(!won && Scores>=ScorestoWin)
		{
			won = true;
			Win ();
		}
	}
	
}

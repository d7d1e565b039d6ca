/*
 * Main menu handlers that free unused assets on start, open scene 1 and quit.
 */
using UnityEngine;

public class gMenu : MonoBehaviour 
{
	
	public gMenu()
	{
		
	}
	
	public void Start()
	{
		
		Resources.UnloadUnusedAssets();			// optimization of memory
		
		
	}
	
	public void LoadLevels()
	{
		// levels menu
		Application.LoadLevel(1);
		
		
		
	}
	
	
	public void AppQuit()
	{
		Application.Quit();
	}
}

/*
 * Drives the level-select screen from saved PlayerPrefs values. Start shows the panel and switches
 * on the buttons for levels 2 to 10 according to "pelevel". Each LoadLVn handler stores its level
 * number in "pclevel", which gGame reads as the current level, then shows the loading indicator
 * and loads that level's scene. Update keeps the money label in step with "pmoney". shopON and
 * levelON hide and reshow the level panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-select panel that reveals level buttons from the saved ended level, "pelevel", and loads each
/// level's scene.
/// </summary>
public class LevelsLoad : MonoBehaviour
{
	public Text YOURMANY;
	public GameObject panellevel;
	public GameObject LoadIND;
	/// <summary>
	/// Start only ever switches Level2 to Level10 on and never off, so each one must start inactive
	/// in the scene to appear locked.
	/// </summary>
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;
	void Start()
	{
		panellevel.SetActive (true);
		// An absent "pelevel" reads as 0, so only the first level stays reachable; a value of 3
		// reveals Level2 to Level4.
		if (PlayerPrefs.GetInt ("pelevel") >= 1) {
			Level2.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("pelevel") >= 2) {
			Level3.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("pelevel") >= 3) {
			Level4.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("pelevel") >= 4) {
			Level5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("pelevel") >= 5) {
			Level6.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("pelevel") >= 6) {
			Level7.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("pelevel") >= 7) {
			Level8.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("pelevel") >= 8) {
			Level9.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("pelevel") >= 9) {
			Level10.SetActive (true);
		}
	}
	public void LoadMenu()
	{
		Application.LoadLevel (0);
	}
	public void LoadLV1()
	{
		// The scene index is always the level number plus one, so level 1 loads scene 2 and level
		// 10 loads scene 11. Changing the build order breaks this mapping.
		PlayerPrefs.SetInt ("pclevel", 1);
		LoadIND.SetActive (true);
		Application.LoadLevel (2);
	}
	public void LoadLV2()
	{
		PlayerPrefs.SetInt ("pclevel", 2);
		LoadIND.SetActive (true);
		Application.LoadLevel (3);
	}
	public void LoadLV3()
	{
		PlayerPrefs.SetInt ("pclevel", 3);
		LoadIND.SetActive (true);
		Application.LoadLevel (4);
	}
	public void LoadLV4()
	{
		PlayerPrefs.SetInt ("pclevel", 4);
		LoadIND.SetActive (true);
		Application.LoadLevel (5);
	}
	public void LoadLV5()
	{
		PlayerPrefs.SetInt ("pclevel", 5);
		LoadIND.SetActive (true);
		Application.LoadLevel (6);
	}
	public void LoadLV6()
	{
		PlayerPrefs.SetInt ("pclevel", 6);
		LoadIND.SetActive (true);
		Application.LoadLevel (7);
	}
	public void LoadLV7()
	{
		PlayerPrefs.SetInt ("pclevel", 7);
		LoadIND.SetActive (true);
		Application.LoadLevel (8);
	}
	public void LoadLV8()
	{
		PlayerPrefs.SetInt ("pclevel", 8);
		LoadIND.SetActive (true);
		Application.LoadLevel (9);
	}
	public void LoadLV9()
	{
		PlayerPrefs.SetInt ("pclevel", 9);
		LoadIND.SetActive (true);
		Application.LoadLevel (10);
	}
	public void LoadLV10()
	{
		PlayerPrefs.SetInt ("pclevel", 10);
		LoadIND.SetActive (true);
		Application.LoadLevel (11);
	}
	public void shopON()
	{
		// Hides only the level panel. Any shop UI is not touched here.
		panellevel.SetActive (false);
	}
	public void levelON()
	{
		panellevel.SetActive (true);
	}
	void Update()
	{
		// The value is read again every frame, so a changed balance shows at once. An absent key
		// shows 0.
		YOURMANY.text = PlayerPrefs.GetInt ("pmoney").ToString ();
	}
}

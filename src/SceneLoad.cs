/*
 * Loads the scene whose build index is set in scene as soon as this object starts.
 */
using UnityEngine;

public class SceneLoad : MonoBehaviour 
{
public	int scene;

	void Start () 
	{
		Application.LoadLevel(scene);
	}
}

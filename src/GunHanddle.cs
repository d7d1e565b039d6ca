using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	public int rounds = 30;							// rounds left
	public Camera cam;
	public float normalView = 60f;					// field of view
	public float zoomView = 25f;
	
	public void Shoot()
	{
		if (rounds > 0)
		{
			rounds--;
			Debug.Log ("shot, rounds left: "+rounds.ToString ());
		}
	}
	
	// zoom in, or back out
	public void Zoom()
	{
		cam.fieldOfView = cam.fieldOfView == zoomView ? normalView : zoomView;
	}
}

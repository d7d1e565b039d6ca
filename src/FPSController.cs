using UnityEngine;

public class FPSController : MonoBehaviour
{
	public float sensitivity = 9f;
	
	// turn the view by a drag: yaw from x, pitch from y
	public void Aim(Vector2 drag)
	{
		Vector3 view = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3(view.x - drag.y*sensitivity, view.y + drag.x*sensitivity, view.z);
	}
}

using UnityEngine;

[System.Serializable]
public class TouchScreenVal
{
	public Rect area;								// in GUI coordinates, y down from the top
	public Texture2D texture;
	bool inside;									// the press held started inside the area
	Vector2 last;									// where it was last frame
	
	// Input's y goes up from the bottom
	bool Contains()
	{
		return area.Contains (new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}
	
	// follow a press from the frame it starts
	void Follow()
	{
		if (Input.GetMouseButtonDown (0))
		{
			inside = Contains ();
			last = Input.mousePosition;
		}
	}
	
	public bool OnTouchPress()
	{
		Follow ();
		return inside && Input.GetMouseButtonDown (0);
	}
	
	public bool OnTouchRelease()
	{
		Follow ();
		return inside && Input.GetMouseButtonUp (0);
	}
	
	// movement since last frame of a held press that started inside the area
	public Vector2 OnDragDirection(bool dragOnly)
	{
		Follow ();
		if (!inside || !Input.GetMouseButton (0))
			return Vector2.zero;
		Vector2 drag = (Vector2)Input.mousePosition - last;
		last = Input.mousePosition;
		return drag;
	}
	
	public void Draw()
	{
		GUI.DrawTexture (area, texture);
	}
}

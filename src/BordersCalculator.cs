/*
 * Tracks the main camera's screen edges in world space and wraps objects that leave them to the
 * opposite edge. Update refreshes the four static bounds each frame, and EnableBorders reads them,
 * so they stay zero until the first Update runs.
 */
using UnityEngine;

[System.Serializable]
public class BordersCalculator : MonoBehaviour
{
	public static float leftmost;
	public static float rightmost;
	public static float topmost;
	public static float bottommost;

	public BordersCalculator ()
	{
	}

	public void  Start ()
	{
	}
	
	public void  Update ()
	{
		leftmost = Camera.main.ScreenToWorldPoint (new Vector3(0,0,0)).x; 
		rightmost = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width,0,0)).x; 
		bottommost = Camera.main.ScreenToWorldPoint (new Vector3(0,0,0)).y; 
		topmost = Camera.main.ScreenToWorldPoint (new Vector3(0,Screen.height, 0)).y;
	}
	
	/// <summary>
	/// Each axis is checked in turn: an x left of leftmost moves to rightmost, an x past rightmost
	/// moves to leftmost, and y wraps the same way between top and bottom.
	/// </summary>
	public static  void  EnableBorders ( Transform  target  )
	{
        if(!(target.position.x >= leftmost)) {
			Vector3 pos = target.position;
			pos.x = rightmost;
			target.position = pos;
		}
		if(!(target.position.x <= rightmost)) {
			Vector3 pos = target.position;
			pos.x = leftmost;
			target.position = pos;
		}
		if(!(target.position.y <= topmost)) {
			Vector3 pos = target.position;
			pos.y = bottommost;
			target.position = pos;
		}
		if(!(target.position.y >= bottommost)) {
			Vector3 pos = target.position;
			pos.y = topmost;
			target.position = pos;
		}
	}
}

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
		// Recomputed every frame so the edges follow resolution or camera changes. EnableBorders
		// uses whatever the last Update left, and the statics stay 0 until one runs.
		leftmost = Camera.main.ScreenToWorldPoint (new Vector3(0,0,0)).x; 
		rightmost = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width,0,0)).x; 
		bottommost = Camera.main.ScreenToWorldPoint (new Vector3(0,0,0)).y; 
		topmost = Camera.main.ScreenToWorldPoint (new Vector3(0,Screen.height, 0)).y;
	}
	
	public static  void  EnableBorders ( Transform  @object  )
	{
        // Wraps rather than clamps: leaving past one edge moves the object to the opposite edge.
        // Each check sees the position the previous check may have changed.
        if(!(@object.position.x >= leftmost)) {
			Vector3 pos = @object.position;
			pos.x = rightmost;
			@object.position = pos;
		}
		if(!(@object.position.x <= rightmost)) {
			Vector3 pos2 = @object.position;
			pos2.x = leftmost;
			@object.position = pos2;
		}
		if(!(@object.position.y <= topmost)) {
			Vector3 pos3 = @object.position;
			pos3.y = bottommost;
			@object.position = pos3;
		}
		if(!(@object.position.y >= bottommost)) {
			Vector3 pos4 = @object.position;
			pos4.y = topmost;
			@object.position = pos4;
		}
	}
}

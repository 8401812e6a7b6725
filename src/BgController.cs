/*
 * Scrolls a background downward at speed units per second and picks its material from bg by
 * GameController.levelsPlayed; levels outside 1 to 6 keep the current material.
 */
using UnityEngine;

[System.Serializable]
public class BgController : MonoBehaviour
{	
	public float speed;
	public Material[] bg; 
	
	public void Start()
	{
		if (GameController.levelsPlayed == 1)
			renderer.sharedMaterial = bg[0];
		if (GameController.levelsPlayed == 2)
			renderer.sharedMaterial = bg[1];
		if (GameController.levelsPlayed == 3)
			renderer.sharedMaterial = bg[2];
		if (GameController.levelsPlayed == 4)
			renderer.sharedMaterial = bg[3];
		if (GameController.levelsPlayed == 5)
			renderer.sharedMaterial = bg[4];
		if (GameController.levelsPlayed == 6)
			renderer.sharedMaterial = bg[5];
	
	}
	
	public void Update()
	{
        var myspeed = speed* Time.deltaTime;
		transform.Translate(Vector3.down * myspeed, Space.World);
		
		// Once the background drops below y = -19.3 it jumps back to y = 1, so the scroll loops.
		if(!(transform.position.y >= -19.3f)) {
			transform.position =  new Vector3(transform.position.x, 1.0f , transform.position.z); 
		}
		
	}
	
}

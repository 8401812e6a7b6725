using UnityEngine;

[System.Serializable]
public class Animation : MonoBehaviour
{	
	public int uvAnimationTileX = 24; //Here you can place the number of columns of your sheet.
	public int uvAnimationTileY = 1; //Here you can place the number of rows of your sheet.
	public float framesPerSecond = 10.0f; //Here you can adjust the speed of the animation
	
	public void  Update ()
	{ 
		//Calculate index
		int index = (int) (Time.time * framesPerSecond);
		//repeat when exhausting all frames
		index %= uvAnimationTileX * uvAnimationTileY;
		
		//Size of every tile
		var size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);

		//split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		// With one row vIndex is always 0. For example, at 24 columns and 10 fps, frame 23 shows
		// at 2.3s and frame 0 returns at 2.4s.
		int vIndex = index / uvAnimationTileX;

		//build offset
		//v coordinate is the bottom of the image in opengl so we need to invert.
		var offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		// renderer.material gives this object its own material instance, so other objects using
		// the same material keep their offset.
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
	}
}

/*
 * Handles the player's ship: firing and counting shots on Space, raising a shield as a child
 * object, losing health to alien lasers, and moving sideways while kept one unit inside the
 * BordersCalculator edges.
 */
using UnityEngine;

[System.Serializable]
public class PlayerController : MonoBehaviour
{
	public Rigidbody playerLaser;
	public Transform ShieldMesh;
	public KeyCode ShieldKeyInput;
	public int time;
	public int rand;
	bool ShieldOn = false; 
	
	
	public PlayerController ()
	{
        time = 20;
	}
	
	public void  OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "alienlaser"){
			GameController.playerHealth-=1;
		}
	}
		
	public void  Update ()
	{
		if(Input.GetKeyDown (KeyCode.Space)){
			Instantiate (playerLaser, transform.position, transform.rotation);
		}
	
		// ShieldOn is set again on every frame while shieldHealth is above 1, so another shield
		// can be spawned as soon as the next frame.
		if(ShieldController.shieldHealth > 1){
			ShieldOn = true;
		}
		if(Input.GetKeyDown (ShieldKeyInput) && ShieldOn == true){
			Transform shieldmesh = Instantiate(ShieldMesh, transform.position, transform.rotation);
			shieldmesh.transform.parent = gameObject.transform;
			ShieldOn = false;
		}
			
		if(Input.GetKeyDown(KeyCode.Space)){
			GameController.shotsFired++;
		}
				
		float adjust = 1.0f;				
		// Clamping runs before this frame's move, so with leftmost at -12 the ship is pulled back
		// to x = -11 on the frame after it crosses.
		if(!(transform.position.x >= BordersCalculator.leftmost+adjust)) { 
			Vector3 pos = transform.position;
			pos.x = BordersCalculator.leftmost+adjust;
			transform.position = pos; 
		}	
		if(!(transform.position.x <= BordersCalculator.rightmost-adjust)) { 
			Vector3 pos = transform.position;
			pos.x = BordersCalculator.rightmost-adjust;
			transform.position = pos; 
		}		


		float moveX = Input.GetAxis("Horizontal") * 10 * Time.deltaTime;	
		transform.Translate(moveX, 0,0);
	}
}

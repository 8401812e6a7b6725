/*
 * Drives the boss. It sweeps between leftborder and rightborder and fires alienlaser copies at a
 * random interval. It steps down one unit every five seconds, five times, and explodes once
 * GameController.bossHealth reaches zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossController : MonoBehaviour
{
	public float leftborder = -10;
	public float rightborder =10;
	public bool touchedrightwall = false;
	public bool touchedleftwall;
	public Rigidbody alienlaser;
	public Rigidbody bigBomb;

	
		
	public void moveDown() {
		Vector3 newPosition = transform.position;
		newPosition.y = transform.position.y-1;
		transform.position = newPosition;	 
	}
	
	public void OnTriggerEnter(Collider other){
		if (other.gameObject.tag =="playerLaser"){
			// Each player laser hit costs two points, so the starting 100 lasts 50 hits.
			GameController.bossHealth-=2;
		}
	}	
	public IEnumerator Start()
	{
		float shootdelay = Random.Range (0.7f, 2.0f); 
		InvokeRepeating("shootlaser", shootdelay, shootdelay);
		  int counter = 0;
			     // Five waits of five seconds lower the boss five units over 25 seconds, then the
			     // coroutine ends.
			     while (counter < 5){
			         yield return new WaitForSeconds(5.0f);
			         moveDown();
			         counter += 1;
			     }

	}
	public void shootlaser(){
			
		Instantiate (alienlaser, transform.position, transform.rotation);
	}
	public void bomb(){
		Instantiate (bigBomb, transform.position, transform.rotation);
        Destroy(this);
        Destroy(gameObject);

		
	}
	
	public void Update()
	{	
        if (GameController.bossHealth <=0)  {
        	bomb();
        }
		// Crossing rightborder sets touchedrightwall and the boss moves left. Crossing leftborder
		// sets touchedleftwall, which clears touchedrightwall and sends it right again.
		if(!(transform.position.x <= rightborder)) {
			touchedrightwall = true;
		}
		
		if(!(transform.position.x >= leftborder)) {
			touchedleftwall = true;
		}	
		if (touchedrightwall == false)
		{
			touchedleftwall = false;
            transform.Translate(Vector3.right * 10 * Time.deltaTime);
		}
		if (touchedrightwall == true) {
            transform.Translate(Vector3.left * 10 * Time.deltaTime);
		}
		if (touchedleftwall == true)
		{
			touchedrightwall = false;
            transform.Translate(Vector3.right * 10 * Time.deltaTime);
		}
		
	}
}

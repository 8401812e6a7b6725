/*
 * Moves a laser and resolves its hits. Upward lasers travel 30 units per second and hit enemies or
 * the boss. Downward ones travel 10 units per second and hit the player.
 */
using UnityEngine;

[System.Serializable]
public class LaserController : MonoBehaviour
{	
	public bool shootingup = false;
	public Rigidbody bomb;
	
	public void Update()
	{
		if(shootingup == true) {
			transform.Translate(Vector3.up * 30 * Time.deltaTime);
		}
		else
		{
			transform.Translate(Vector3.up * -10 * Time.deltaTime);
		}
	}
		
	public void OnTriggerEnter(Collider other)
	{
		if(shootingup == true)
		{
			if(other.gameObject.tag == "enemy")
			{
				GameController.score += 1 ;
				Instantiate (bomb, transform.position, transform.rotation);
				Destroy(other.gameObject);
				Destroy(gameObject);

			}
			// Boss hits only add score and spawn bomb here, because BossController lowers
			// bossHealth in its own trigger.
			if(other.gameObject.tag == "boss")
			{
				GameController.score += 1 ;
				Instantiate (bomb, transform.position, transform.rotation);
			}
		}
		else if(other.gameObject.tag == "player"){
			Instantiate (bomb, transform.position, transform.rotation);
			Destroy(gameObject);
			
		}
	}
	
	public void OnBecameInvisible()
	{
		Destroy(gameObject);
	}
	
	
}

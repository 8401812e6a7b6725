/*
 * Spawns an alienlaser copy at this alien's pose repeatedly, using one random interval between 1
 * and 15 seconds.
 */
using UnityEngine;

[System.Serializable]
public class AlienController : MonoBehaviour
{
	public Rigidbody alienlaser;

	public AlienController ()
	{
	}

	public void  Start ()
	{
		float shootdelay = Random.Range (1.0f, 15.0f); 
		InvokeRepeating ("shootlaser", shootdelay, shootdelay);
	}
	
	public void  shootlaser ()
	{
		Instantiate (alienlaser, transform.position, transform.rotation);
	}
	
	public void  Update ()
	{
	}
}

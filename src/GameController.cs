/*
 * Holds the game's shared state in static fields that other scripts read and change, draws the HUD
 * and switches scenes. Start spawns the boss on level six and starts MyUpdate. Each frame MyUpdate
 * derives missed shots and loads Load when a level is cleared. It loads GameOverorWin when the
 * player dies or after the boss falls. resetHud restores the starting values before either ending.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameController : MonoBehaviour
{
	public Rigidbody boss;
	public static bool gameOver;
	public static int score;
    public static int shotsMissed;
    public static int shotsFired;
	public static int rows  = 3;
	public static int cols  = 5;
	public static int levelsPlayed = 1;
	public static int playerHealth = 100;
	public static int bossHealth = 100;
	
	public GameController ()
	{
	}

	public void  Awake ()
	{
		// When more than one object carries the GameController tag, this component removes itself
		// and its GameObject stays.
		if (GameObject.FindGameObjectsWithTag ("GameController").Length > 1){
			Destroy (this);
		}
	}
	public void resetHud(){
        playerHealth = 100;
        ShieldController.shieldHealth = 3;
        score = 0;
        shotsFired = 0;
        shotsMissed = 0;
        levelsPlayed = 1;
        rows = 3;
        cols = 5;
        bossHealth = 100;
	}
	
	public void BossIn(){
		if(levelsPlayed ==6){
			Instantiate(boss);
		}
	}
	
	
	public void Start ()
	{
		gameOver = false;
		StartCoroutine(MyUpdate());
		BossIn();
		
        if (playerHealth <= 0)
        {
            Destroy(gameObject);
            gameOver = true;
            resetHud();
            Application.LoadLevel("GameOverorWin");
        }
		
	}
	
	public IEnumerator MyUpdate()
	{
		while(true)
		{

            // Score counts hits, so with 12 shots fired and 9 hits this shows 3 missed.
            shotsMissed = shotsFired - score;
            if (levelsPlayed < 6)
            {
                int numberOfAliens = GameObject.FindGameObjectsWithTag("enemy").Length;
                // An empty enemy list means the level is cleared, so the next level gets one more
                // row and begins in the Load scene.
                if (numberOfAliens == 0)
                {
                    levelsPlayed += 1;
                    rows += 1;
                    Application.LoadLevel("Load");
                }
            }
            if (playerHealth <= 0)
            {
                gameOver = true;
                resetHud();
                Application.LoadLevel("GameOverorWin");
            } 
            
			//Boss Death
			if (bossHealth <=0){

				// The scene change comes five seconds after the boss falls. gameOver stays false
				// here, so GameOverorWin shows the win text.
				yield return new WaitForSeconds(5.0f);
                resetHud();
				Application.LoadLevel("GameOverorWin");
			}
			yield return null;
		}
	}	

	public void  OnGUI ()
	{
        GUI.Label(new Rect(10, 10, 100, 50), "Health: "+playerHealth);
        GUI.Label(new Rect(10, 30, 100, 50), "Score: "+score);
        GUI.Label(new Rect(10, 50, 100, 50), "Shield: "+ShieldController.shieldHealth);
        GUI.Label(new Rect(10, 70, 100, 50), "Shots: "+shotsFired);
        GUI.Label(new Rect(10, 90, 100, 50), "Missed: "+shotsMissed);
        GUI.Label(new Rect(10, 110, 100, 50), "Level: "+levelsPlayed);
        GUI.Label(new Rect(10, 130, 100, 50), "Pilot: " + Load.pilotName);
		if(levelsPlayed ==6){
			GUI.Label(new Rect(10, 150, 100, 50), "Boss Health: "+bossHealth);
		}
	
	}
	
}

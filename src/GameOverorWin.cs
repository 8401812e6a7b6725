/*
 * Shows a centred end screen whose heading depends on GameController.gameOver. Retry loads the
 * Play scene and Main Menu loads MainMenu.
 */
using UnityEngine;

[System.Serializable]
public class GameOverorWin : MonoBehaviour
{	
	public void OnGUI()
	{  
		GUI.BeginGroup(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 50, 100, 150)); 
		if (GameController.gameOver)
			GUI.Box(new Rect(0, 0, 100, 120), "You Lost"); 
		else GUI.Box(new Rect(0, 0, 100, 120), "You WIN!"); 
		if (GUI.Button(new Rect(10, 75, 80, 30), "Main Menu"))
			Application.LoadLevel("MainMenu"); 
		if (GUI.Button(new Rect(10, 30, 80, 30), "Retry"))
			Application.LoadLevel("Play"); 
		GUI.EndGroup();
	}
}

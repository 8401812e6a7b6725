/*
 * Shows the controls and pilot name before each level, and starts the Play scene on the Start
 * button or Space.
 */
using UnityEngine;

[System.Serializable]
public class Load : MonoBehaviour
{	 
	public static string pilotName = string.Empty;
	
	public void OnGUI()
	{  
		GUI.BeginGroup(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 50, 300, 300)); 
		GUI.Box(new Rect(0, 0, 200, 150), "Controls");
		GUI.Label(new Rect(40, 20, 200, 120),"Space\t\t:\tShoot");
		GUI.Label(new Rect(40, 40, 200, 120),"S\t\t\t\t:\tShield");
		// The name can be edited only on level one, up to eight characters, and later levels show
		// it with the level number.
		if(GameController.levelsPlayed==1){
			GUI.Label(new Rect(30,60,200,120), "Pilot:");
			pilotName= GUI.TextField(new Rect(110,60,60,20), pilotName, 8); 
		}
		else{
			GUI.Label(new Rect(30,60,200,120),"Pilot:"+pilotName); 
			GUI.Label(new Rect(30, 80, 200, 120),"Level: "+GameController.levelsPlayed);
		}
		
		if (GUI.Button(new Rect(50, 100, 100, 30), "Start") || Input.GetKeyDown("space"))
			Application.LoadLevel("Play"); 
		GUI.EndGroup();

	}
	}

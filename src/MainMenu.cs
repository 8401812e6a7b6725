using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{		
	/// <summary>
	/// Application.Quit has no effect in the editor, only in a built player.
	/// </summary>
	public void OnGUI()
	{  
		// Make a group on the center of the screen 
		GUI.BeginGroup(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 50, 100, 150)); 
		// All rectangles are now adjusted to the group. (0,0) is the topleft corner of the group.
		
		// We'll make a box so you can see where the group is on-screen.
		GUI.Box(new Rect(0, 0, 100, 120), "Main menu"); 
		// Make the first button. 
		if (GUI.Button(new Rect(10, 30, 80, 30), "Start"))
			Application.LoadLevel("Load"); 
		// Make the second button.
		if (GUI.Button(new Rect(10, 70, 80, 30), "Exit"))
			Application.Quit();
		// End the group we started above. This is very important to remember!
		GUI.EndGroup();
	}
	}

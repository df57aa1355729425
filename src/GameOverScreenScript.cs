/*
 * Draws a centred game-over box in the middle third of the screen with a Retry button that reloads
 * Scene1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScreenScript : MonoBehaviour{

	public void Start(){
	}

	public void OnGUI(){
		GUI.Box (new Rect(Screen.width/2 - 250,Screen.height/3,500,Screen.height/3), "Game over");
			GUI.BeginGroup (new Rect(Screen.width/2 - 250,Screen.height/3,500,Screen.height/3));
		// Button coordinates are relative to the group, so it sits 50 px in and halfway down the
		// box.
		if (GUI.Button(new Rect(50,Screen.height/6,100,20),"Retry"))
			Application.LoadLevel ("Scene1");
		GUI.EndGroup ();
	}
}

using UnityEngine;

[System.Serializable]
public class titleGui : MonoBehaviour
{
	// Unity Editor public variables
	public GUISkin customSkin;
	public Texture img; // background image for title screen
	
	// Prefab variables
	public GameObject settingPrefab;
	
	public void OnGUI ()
	{
		GUI.skin = customSkin;
		// background image
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), img);
		
		// buttons
		if (GUI.Button(new Rect(Screen.width/3-Screen.width/20, Screen.height/2,Screen.width/10,Screen.height/10), "New Game"))
		{
			// resets characterCreated int value.
			PlayerPrefs.SetInt("CreatedCharacter", 0);
			Application.LoadLevel("text0");
		}
		
		if (GUI.Button(new Rect(Screen.width/3*2-Screen.width/20, Screen.height/2,Screen.width/10,Screen.height/10), "Level Select"))
			Application.LoadLevel("levelSelect");
	}
    public virtual void Main (){
    }
}

using UnityEngine;

[System.Serializable]
public enum GameState {
	WON, // Finished the game
	DEAD, // Died
	PLAYING //Still Alive
}

using UnityEngine;

/// <summary>
/// The in-game GUI. While the pause menu or the missions panel shows, the view does not turn.
/// </summary>
[System.Serializable]
public class GameGUI : MonoBehaviour {
	
	public static bool showMissions;
	public static bool isPause;
}

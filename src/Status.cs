using UnityEngine;

/// <summary>
/// The player's score. scorePopUpClone is the score popup on show, which Popup floats and fades.
/// </summary>
[System.Serializable]
public class Status : MonoBehaviour {
	
	public static GameObject scorePopUpClone;
}

using UnityEngine;

/// <summary>
/// The weapon on the map. The scope sets Zooming, and the MouseLock scripts aim slower while it is set.
/// </summary>
[System.Serializable]
public class Gun : MonoBehaviour {
	
	public bool Zooming;
}

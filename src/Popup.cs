using UnityEngine;

/// <summary>
/// Floats the current score popup upward and fades it out.
/// </summary>
[System.Serializable]
public class Popup : MonoBehaviour {

	public virtual void Start ()
	{
	}
	
	
	public virtual void Update ()
	{
		// Per frame it rises 0.02 and loses 0.005 alpha, so it is fully transparent after 200
		// frames from alpha 1. Destruction is scheduled for 5 seconds later.
		if(Status.scorePopUpClone != null)
		{
			Vector3 _position1 = Status.scorePopUpClone.transform.position;
			_position1.y += 0.02f;
			Status.scorePopUpClone.transform.position = _position1;
		Color _color1 = Status.scorePopUpClone.renderer.material.color;
		_color1.a -= 0.005f;
		Status.scorePopUpClone.renderer.material.color = _color1;
			Destroy(Status.scorePopUpClone, 5);
		}
	}
}

/*
 * Floats the score popup held in Status.scorePopUpClone upward and fades its material alpha each
 * frame while it exists.
 */
using UnityEngine;

[System.Serializable]
public class Popup : MonoBehaviour {

	public virtual void Start ()
	{
	}
	
	
	public virtual void Update ()
	{
		if(Status.scorePopUpClone != null)
		{
			Vector3 position = Status.scorePopUpClone.transform.position;
			// The steps are per frame, so the speed follows the frame rate: at 60 fps it rises 1.2
			// units and loses 0.3 alpha per second.
			position.y += 0.02f;
			Status.scorePopUpClone.transform.position = position;
			Color color = Status.scorePopUpClone.renderer.material.color;
			color.a -= 0.005f;
			Status.scorePopUpClone.renderer.material.color = color;
			Destroy(Status.scorePopUpClone, 5);
		}
	}
}

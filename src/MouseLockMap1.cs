/*
 * Turns this object by one-finger drags in the first map's gameplay scene: horizontal movement
 * yaws it around the up axis and vertical movement pitches it, both measured from the rotation
 * captured in Start. Sensitivity is 0.5, dropping to 0.1 while the gun selected by the
 * CurrentWeapon preference reports Zooming. Drags are ignored while GameGUI shows missions or is
 * paused, and outside the left 85% of the screen.
 */
using UnityEngine;

[System.Serializable]
public enum RotationAxes
{
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2
}

[System.Serializable]
public class MouseLockMap1 : MonoBehaviour {
		
		public RotationAxes axes = RotationAxes.MouseXAndY;
		
		public float sensitivityX;
		public float sensitivityY;
		
		public float minimumX = -360F;
		public float maximumX = 360F;
		
		public float minimumY = -20F;
		public float maximumY = 20F;
		
		public float rotationX;
		public float rotationY;
		
		public Quaternion originalRotation;
		
		/// <summary>
		/// Computed once when the component is created. On a 1000-pixel-wide screen it covers x
		/// from 0 to 850 at full height, leaving the right strip free.
		/// </summary>
		Rect rectRotate = new Rect (0, 0, Screen.width - (Screen.width * 0.15f), Screen.height);
		
		public Gun gunZooming;
		
		
		public virtual void Update ()
		{
			// gunZooming is set in Start only when CurrentWeapon is 1 or 2, and it is read here on
			// every frame.
			if(gunZooming.Zooming)
			{
				sensitivityX = 0.1f;
				sensitivityY = 0.1f;
			}
			else
			{
				sensitivityX = 0.5f;
				sensitivityY = 0.5f;
			}
			
			
			// Device Input
			if (!GameGUI.showMissions && !GameGUI.isPause && rectRotate.Contains(Input.mousePosition))
			{
				if (Input.GetMouseButton(0))
				{
					if (axes == RotationAxes.MouseXAndY)
					{
						rotationX += Input.GetTouch(0).deltaPosition.x * sensitivityX;
						rotationY += Input.GetTouch(0).deltaPosition.y * sensitivityY;
						
						// Angles accumulate across frames and are then clamped. For example,
						// rotationY 19 plus a 10-pixel drag times 0.5 gives 24, which is held at
						// the 20 limit.
						rotationX = ClampAngle (rotationX, minimumX, maximumX);
						rotationY = ClampAngle (rotationY, minimumY, maximumY);
							
						Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
						Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
						
						// Yaw is applied first, then pitch about the already-yawed right axis,
						// both relative to the starting pose.
						transform.localRotation = originalRotation * xQuaternion * yQuaternion;
					}
					else
					if (axes == RotationAxes.MouseX)
					{
						rotationX += Input.GetTouch(0).deltaPosition.x * sensitivityX;
						rotationX = ClampAngle (rotationX, minimumX, maximumX);
							
						Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
						transform.localRotation = originalRotation * xQuaternion;
					}
					else
					{
						rotationY += Input.GetTouch(0).deltaPosition.y * sensitivityY;
						rotationY = ClampAngle (rotationY, minimumY, maximumY);
							
						// A negative angle about right equals rotationY about -right, so this
						// matches the pitch direction of the combined mode.
						Quaternion yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.right);
						transform.localRotation = originalRotation * yQuaternion;
					}
				}
			} // End of Device Input
		}
	
	
		public virtual void Start ()
		{
			// Freezing physics rotation keeps a rigidbody from fighting the rotation set by hand.
			if (rigidbody)
				rigidbody.freezeRotation = true;
			
			// All later rotations are built on this starting pose, so the accumulated angles are
			// offsets from it.
			originalRotation = transform.localRotation;
			
			
			if(PlayerPrefs.GetInt("CurrentWeapon") == 1)
				gunZooming = GameObject.Find("M24_Gun").GetComponent<Gun>();
			if(PlayerPrefs.GetInt("CurrentWeapon") == 2)
				gunZooming = GameObject.Find("M24_Semi").GetComponent<Gun>();
		}
	
	
		public virtual float ClampAngle (float angle, float min, float max)
		{
			// Wraps at most once by 360, then clamps. For example, 370 becomes 10, which lies
			// inside the -20 to 20 pitch range and is returned unchanged.
			if (angle < -360F)
				angle += 360f;
			if (angle > 360F)
				angle -= 360f;
			return Mathf.Clamp (angle, min, max);
		}
}

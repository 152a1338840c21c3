/*
 * Turns this object by one-finger drags in the second map's gameplay scene, yawing on horizontal
 * movement and pitching on vertical movement from the pose captured in Start. Sensitivity is 0.3,
 * dropping to 0.1 while the gun chosen through the CurrentWeapon preference reports Zooming. Drags
 * count only when GameGUI is neither showing missions nor paused, and only within the left 85% of
 * the screen.
 */
using UnityEngine;

[System.Serializable]
public class MouseLockMap2 : MonoBehaviour {
		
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
		/// Evaluated at creation. The right 15% of the screen width lies outside the drag area.
		/// </summary>
		Rect rectRotate = new Rect (0, 0, Screen.width - (Screen.width * 0.15f), Screen.height);
		
		public Gun gunZooming;
		
		
		public virtual void Update ()
		{
			// Start assigns gunZooming only for CurrentWeapon 1 or 2, and this line dereferences
			// it on every frame.
			if(gunZooming.Zooming)
			{
				sensitivityX = 0.1f;
				sensitivityY = 0.1f;
			}
			else
			{
				sensitivityX = 0.3f;
				sensitivityY = 0.3f;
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
						
						// Yaw is limited to plus or minus 360 and pitch to plus or minus 20. With
						// 0.3 sensitivity, a 50-pixel vertical drag adds 15 degrees.
						rotationX = ClampAngle (rotationX, minimumX, maximumX);
						rotationY = ClampAngle (rotationY, minimumY, maximumY);
							
						Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
						Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
						
						// Yaw first, then pitch around the yawed right axis, both on top of
						// originalRotation.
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
							
						// The negated angle about right gives the same pitch direction as
						// rotationY about -right in the combined mode.
						Quaternion yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.right);
						transform.localRotation = originalRotation * yQuaternion;
					}
				}
			} // End of Device Input
		}
	
	
		public virtual void Start ()
		{
			// A frozen rigidbody keeps physics from rotating the object against this script.
			if (rigidbody)
				rigidbody.freezeRotation = true;
			
			originalRotation = transform.localRotation;
			
			
			if(PlayerPrefs.GetInt("CurrentWeapon") == 1)
				gunZooming = GameObject.Find("M24_Gun").GetComponent<Gun>();
			if(PlayerPrefs.GetInt("CurrentWeapon") == 2)
				gunZooming = GameObject.Find("M24_Semi").GetComponent<Gun>();
		}
	
	
		/// <summary>
		/// Shifts by 360 at most once, so 380 becomes 20 before Mathf.Clamp applies the limits.
		/// </summary>
		public virtual float ClampAngle (float angle, float min, float max)
		{
			if (angle < -360F)
				angle += 360f;
			if (angle > 360F)
				angle -= 360f;
			return Mathf.Clamp (angle, min, max);
		}
}

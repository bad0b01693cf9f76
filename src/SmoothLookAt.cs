/*
 * Orbits this transform around target: Update turns the first touch's drag into yaw x and pitch y
 * and records its direction, and LateUpdate adds a constant spin, applies pinch or scroll zoom,
 * clamps, and places the camera. Start seeds the angles from the current rotation and stores an
 * accelerometer calibration that getAccelerometer applies.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour
{
	public Transform target = null;
	public float distanceMin = 10.0f;
	public float distanceMax = 15.0f;
	public float distanceInitial = 12.5f;
	public float scrollSpeed = 1.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public int yMinLimit = -40;
	public int yMaxLimit = 80;
	private float x = 0.0f;
	private float y = 0.0f;
	private float distanceCurrent = 0.0f;
	public float startTime = 0.0f;
	public Vector2 startPos = (default(Vector2));
	public bool left = false;
	public bool right = false;
	public bool upperLeft = false;
	public bool upperRight = false;
	public Matrix4x4 calibrationMatrix = (default(Matrix4x4));
	
	public virtual void Start()
	{
		calibrateAccelerometer();
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;	
		distanceCurrent = distanceInitial;
		if(GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
	
	public virtual void Update()
	{
		Touch touch = default(Touch);
		TouchPhase phase = default(TouchPhase);
		if(Input.touchCount > 0)
		{
			touch = Input.touches[0];
			 phase = touch.phase;
			if(phase == TouchPhase.Began)
			{
				startPos = touch.position;	
			}
			else if(phase == TouchPhase.Moved)
			{
				// Offset is measured from the touch-begin point, not the last frame, so a held
				// drag keeps turning: 180 px right adds 2 degrees every frame.
				if(Mathf.Sign(touch.position.x - startPos.x) > 0)
				{
					x += ((touch.position.x - startPos.x) / 90);
					right = true;
					left = false;	
			    }
				else if(Mathf.Sign(touch.position.x - startPos.x) < 0)
				{
					x += ((touch.position.x - startPos.x) / 90);
					left = true;
					right = false;
			    }
				
				if(Mathf.Sign(touch.position.y - startPos.y) > 0)
				{
					y -= ((touch.position.y - startPos.y) / 90);
					upperRight = true;
					upperLeft = false;
			    }
				else if(Mathf.Sign(touch.position.y - startPos.y) < 0)
				{
					y -= ((touch.position.y - startPos.y) / 90);
					upperLeft = true;
					upperRight = false;
			    }
				
			}
		}
	}
	
	public virtual void LateUpdate()
	{
		if(target)
		{
			Touch touch1 = default(Touch);
			Touch touch2 = default(Touch);
			Vector2 touchSpacing = default(Vector2);
			Vector2 lastTouchSpacing = default(Vector2);
			// Direction flags persist after release, so the spin continues at 0.7 per frame in the
			// last drag direction, or −0.3 before any drag; frame-based, not time-scaled.
			if(right)
				x += 0.7f;
			else if(left)
				x -= 0.7f;
			else
				x -= 0.3f;
			distanceCurrent -= (Input.GetAxis("Mouse ScrollWheel") * scrollSpeed);
			if(Input.touchCount > 1)
			{
				touch1 = Input.GetTouch(0);
				 touch2 = Input.GetTouch(1);
				 touchSpacing = (touch1.position - touch2.position);
				 // Spacing last frame, rebuilt with deltaPosition; spreading 40 px farther apart
				 // moves 20 units closer before the 10 to 15 clamp.
				 lastTouchSpacing = ((touch1.position - touch1.deltaPosition) - (touch2.position - touch2.deltaPosition));
				distanceCurrent -= ((touchSpacing.magnitude - lastTouchSpacing.magnitude)/2);
			}
			distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			Vector3 position = rotation * new Vector3(0, 0, -distanceCurrent) + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	}
	/// <summary>
	/// Wraps once by 360, then clamps: 400 becomes 40, inside the −40 to 80 pitch limits.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if(angle < -360)
			angle += 360;
		if(angle > 360)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}
	
	public virtual void calibrateAccelerometer()
	{
		Vector3 accelerationSnapshot = Input.acceleration;
		// Rotation taking the flat face-up reading onto the current one; its inverse makes
		// getAccelerometer report tilt relative to the pose at Start.
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accelerationSnapshot);
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1, 1, 1));
		calibrationMatrix = matrix.inverse;
	}
	public virtual Vector3 getAccelerometer(Vector3 accelerator)
	{
		return calibrationMatrix.MultiplyVector(accelerator);
	}
	public virtual void Main()
	{
	}
}

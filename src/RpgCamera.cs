/*
 * Runs a third-person orbit camera around the object tagged Player. Update turns input axes into
 * yaw and pitch and moves a separate focal point that trails the target's rotated offset.
 * LateUpdate then eases rotation and distance, pulls the camera in front of obstacles on
 * collisionLayers, and keeps it above a minimum height. The focal point is created in Start, so it
 * must exist before Update runs.
 */
using UnityEngine;

public class RpgCamera : MonoBehaviour
{
	public LayerMask collisionLayers;

	/// <summary>
	/// This is the world height the camera is never placed below. It is applied after the collision
	/// check.
	/// </summary>
	private float minPos = 9f;

	private Transform target;

	public Vector3 targetOffset = new Vector3(0f, 2f, 1f);

	private float smoothOffsetSpeed = 5f;

	/// <summary>
	/// X is yaw and y is pitch, in degrees, as fed to Quaternion.Euler(y, x, 0).
	/// </summary>
	private Vector2 originRotation = new Vector2(-60f, 20f);

	/// <summary>
	/// Pitch stays between minAngle and maxAngle, which is 0 to 80 degrees by default.
	/// </summary>
	private float minAngle;

	private float maxAngle = 80f;

	private float rotationSmoothing;

	private Vector2 rotationSensitivity = new Vector2(0.5f, 0.5f);

	public float distance;

	private float _oldDistance;

	private float collisionBuffer = 2f;

	private string mouseHorizontalAxis = "Mouse X";

	private string mouseVerticalAxis = "Mouse Y";

	private float zoomSmoothing = 10f;

	private Vector3 _currentOffset;

	private Quaternion _oldRotation;

	private Vector2 _angle;

	private Transform _t;

	private Transform _focalPoint;

	private void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player").transform;
		_t = transform;
		_oldDistance = distance;
		_angle = originRotation;
		_currentOffset = targetOffset;
		CreateFocalPoint();
		Quaternion rotation = Quaternion.Euler(_angle.y, _angle.x, 0f);
		_t.position = _focalPoint.position + targetOffset - rotation * Vector3.forward * distance;
		_t.LookAt(_focalPoint.position, Vector3.up);
		_oldRotation = rotation;
	}

	private void Update()
	{
		float yaw = ETCInput.GetAxis(mouseHorizontalAxis) * rotationSensitivity.x;
		float pitch = ETCInput.GetAxis(mouseVerticalAxis) * rotationSensitivity.y;
		_angle.x += yaw;
		_angle.y = Mathf.Clamp(_angle.y - pitch, minAngle, maxAngle);
		ClampAngle(ref _angle);
		// The offset is rotated by the target's facing, so it stays behind or beside the target as
		// the target turns. It is smoothed so turns do not snap.
		Vector3 offset = target.rotation * targetOffset;
		_currentOffset = Vector3.Lerp(_currentOffset, offset, smoothOffsetSpeed * Time.deltaTime);
		_focalPoint.position = target.position + _currentOffset;
	}

	private void LateUpdate()
	{
		// With both sensitivities at 0.5, the smoothing rate is 3.5.
		rotationSmoothing = ((rotationSensitivity.x > rotationSensitivity.y) ? rotationSensitivity.x : rotationSensitivity.y) + 3f;
		Quaternion wantedRotation = Quaternion.Euler(_angle.y, _angle.x, 0f);
		Quaternion rotation = Quaternion.Lerp(_oldRotation, wantedRotation, Time.deltaTime * rotationSmoothing);
		_oldRotation = rotation;
		float currentDistance = Mathf.Lerp(_oldDistance, distance, Time.deltaTime * zoomSmoothing);
		// The probe reaches collisionBuffer past the wanted distance. For example, distance 10
		// casts a line of 12.
		Vector3 probe = _focalPoint.position - rotation * Vector3.forward * (distance + collisionBuffer);
		RaycastHit hitInfo;
		if (Physics.Linecast(_focalPoint.position, probe, out hitInfo, collisionLayers))
		{
			// If the hit is 7 units away, hitDistance is 5, so the camera stops 2 units short of
			// the obstacle.
			float hitDistance = Vector3.Distance(_focalPoint.position, hitInfo.point) - collisionBuffer;
			if (currentDistance > hitDistance)
			{
				currentDistance = hitDistance;
			}
		}
		// The pulled-in distance is stored, so the camera eases back out after the obstacle
		// clears.
		_oldDistance = currentDistance;
		_t.position = _focalPoint.position - rotation * Vector3.forward * currentDistance;
		_t.LookAt(_focalPoint.position, Vector3.up);
		// The height floor is applied after collision, so it can override the pulled-in position.
		if (transform.position.y < minPos)
		{
			Vector3 position = transform.position;
			position.y = minPos;
			transform.position = position;
		}
	}

	private void CreateFocalPoint()
	{
		// A separate object lets the pivot trail the target smoothly instead of being tied to the
		// target's transform.
		GameObject focalPoint = new GameObject();
		focalPoint.name = "_SRPGCfocalPoint";
		_focalPoint = focalPoint.transform;
		_focalPoint.position = target.position + target.rotation * targetOffset;
	}

	/// <summary>
	/// Wraps each angle back into -180 to 180 with a single 360° step. For example, 190 becomes
	/// -170.
	/// </summary>
	private void ClampAngle(ref Vector2 angle)
	{
		if (angle.x < -180f)
		{
			angle.x += 360f;
		}
		else if (angle.x > 180f)
		{
			angle.x -= 360f;
		}
		if (angle.y < -180f)
		{
			angle.y += 360f;
		}
		else if (angle.y > 180f)
		{
			angle.y -= 360f;
		}
	}
}

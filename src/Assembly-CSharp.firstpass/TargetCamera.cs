/*
 * Tilts the camera from accelerometer input. Each Update turns the tilt into target X and Z
 * angles, eases the current angles toward them and clamps them. Y keeps its start value.
 */
using UnityEngine;

[System.Serializable]
public class TargetCamera : MonoBehaviour 
{
	public float cameraSpeed = 20.0f;
	public float minRotationX = -45.0f;
	public float maxRotationX = 45.0f;
	public float minRotationY = -45.0f;
	public float maxRotationY = 45.0f;
	public float minRotationZ = -45.0f;
	public float maxRotationZ = 45.0f;

	Transform _transform;
	
	float _rotationX = 0.0f;
	float _rotationY = 0.0f;
	float _rotationZ = 0.0f;
	
	Vector3 _setupRotation;
	
	Vector3 _inputRotation = new Vector3(0, 0, 0);
	
	public void Start()
	{
		_transform = transform;
		
		// DeltaAngle maps 0–360 Euler angles to −180..180, e.g. 350 becomes −10, so the clamps
		// work on signed values.
		_rotationX = Mathf.DeltaAngle(0, _transform.rotation.eulerAngles.x);
		_rotationY = Mathf.DeltaAngle(0, _transform.rotation.eulerAngles.y);
		_rotationZ = Mathf.DeltaAngle(0, _transform.rotation.eulerAngles.z);
		
		_setupRotation = new Vector3(0, 0, 0);
	}
	
	public void Update()
	{
        if (_transform == null) return;

        inputAccelerometer();

        float delta = Time.deltaTime;
		// Moves a fraction cameraSpeed × delta of the gap each frame, e.g. 20 × 0.016 = 0.32.
		_rotationX += (_inputRotation.x - _rotationX) * cameraSpeed * delta;
		_rotationZ += (_inputRotation.z - _rotationZ) * cameraSpeed * delta;
		
		_rotationX = Mathf.Clamp(_rotationX, minRotationX, maxRotationX);
		_rotationZ = Mathf.Clamp(_rotationZ, minRotationZ, maxRotationZ);
		
		_transform.rotation = Quaternion.Euler(_rotationX, _rotationY, _rotationZ);
	}
	
	protected void inputAccelerometer()
	{
		// Scales acceleration by 20 degrees, e.g. x = 0.5 gives a Z target of 10, then clamped to
		// ±45 by default.
		_inputRotation.z = (  _setupRotation.z + Input.acceleration.x ) * 20;
		_inputRotation.x = ( _setupRotation.x - Input.acceleration.y ) * 20;
	}
	
	protected void inputMouse()
	{
		_inputRotation.x = (-Screen.width * 0.5f + Input.mousePosition.x) * 0.1f;
		_inputRotation.z = (-Screen.height * 0.5f + Input.mousePosition.y) * 0.1f;
    }
}

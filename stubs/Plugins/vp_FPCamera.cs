// Stand-in for the first-person kit the game was built with: the player's camera script. It tilts
// the camera by Pitch (which the input script turns) and shakes it while ShakeSpeed is above 0.
using UnityEngine;

public class vp_FPCamera : MonoBehaviour
{
	// How fast the camera shakes, in shakes per second; 0 stops the shake.
	public float ShakeSpeed = 0.0f;
	// How far the camera shakes on each axis, in degrees.
	public Vector3 ShakeAmplitude = Vector3.zero;
	// The camera's tilt in degrees, positive down; kept within PitchLimit either way.
	public float Pitch = 0.0f;
	public float PitchLimit = 60.0f;

	private float m_ShakePhase = 0.0f;

	void LateUpdate()
	{
		Pitch = Mathf.Clamp(Pitch, -PitchLimit, PitchLimit);

		Vector3 shake = Vector3.zero;
		if (ShakeSpeed > 0.0f)
		{
			m_ShakePhase += ShakeSpeed * Time.deltaTime * 2.0f * Mathf.PI;
			shake = new Vector3(ShakeAmplitude.x * Mathf.Sin(m_ShakePhase), ShakeAmplitude.y * Mathf.Cos(m_ShakePhase), ShakeAmplitude.z * Mathf.Sin(2.0f * m_ShakePhase));
		}
		else
		{
			m_ShakePhase = 0.0f;
		}

		transform.localRotation = Quaternion.Euler(Pitch + shake.x, shake.y, shake.z);
	}
}

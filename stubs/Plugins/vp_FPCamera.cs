// Stand-in for the first-person kit the game was built with: the player's camera script. Here it
// holds only the shake settings the game sets.
using UnityEngine;

public class vp_FPCamera : MonoBehaviour
{
	// How fast the camera shakes; 0 stops the shake.
	public float ShakeSpeed = 0.0f;
	// How far the camera shakes on each axis.
	public Vector3 ShakeAmplitude = Vector3.zero;
}

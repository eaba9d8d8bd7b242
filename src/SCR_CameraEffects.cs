/*
 * Shakes the attached camera for a set time by adding random offsets to the four components of its
 * local rotation quaternion, then snaps it back. Shake records the rotation to return to and
 * starts the timers. Update jitters the camera at most once per m_ShakeFrequency seconds. Once
 * m_ShakeDuration has passed, Update restores the recorded rotation in the same frame.
 */
using UnityEngine;

public class SCR_CameraEffects : MonoBehaviour {

	Quaternion m_CameraDefaultPosition;
	Camera m_Camera;

	public Vector3 m_MaxShakeDist;
	public float m_ShakeAmplitude;
	public float m_ShakeFrequency;
	float m_ShakeDuration;
	float m_ShakeTimer;
	float m_ShakeFreqTimer;
	bool m_Shake;
	bool m_ResetCamera;
	bool m_StillShaking;

	void Awake () {
		
		m_Camera = gameObject.GetComponent<Camera>();
		m_StillShaking = false;
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if( m_Shake ) {
			
			m_ShakeTimer += Time.deltaTime;
			m_ShakeFreqTimer += Time.deltaTime;
			
			if( m_ShakeFreqTimer >= m_ShakeFrequency ) {
				
				m_ShakeFreqTimer = 0.0f;
				
				Quaternion tempPos = m_Camera.transform.localRotation;
				
				tempPos.x += Random.Range( -m_ShakeAmplitude, m_ShakeAmplitude );
				tempPos.y += Random.Range( -m_ShakeAmplitude, m_ShakeAmplitude );
				tempPos.z += Random.Range( -m_ShakeAmplitude, m_ShakeAmplitude );
				tempPos.w += Random.Range( -m_ShakeAmplitude, m_ShakeAmplitude );
				
				m_Camera.transform.localRotation = tempPos;
				
			}
			
			if( m_ShakeTimer >= m_ShakeDuration ) {
				
				m_ShakeTimer = 0.0f;
				m_Shake = false;
				m_ResetCamera = true;
				
			}
			
		}
		
		if( m_ResetCamera ) {
			
			m_Camera.transform.localRotation = m_CameraDefaultPosition;
			m_ResetCamera = false;
			m_StillShaking = false;
			
		}
		
	}
	
	public void Shake( float ShakeDuration ) {
		
		// m_StillShaking stays true until Update restores the camera, so a second call cannot
		// record an already shaken rotation as the one to return to.
		if( !m_StillShaking ) {
			
			m_CameraDefaultPosition = m_Camera.transform.localRotation;
			
			m_ShakeDuration = ShakeDuration;
			
			m_Shake = true;
			m_ShakeTimer = 0.0f;
			m_ShakeFreqTimer = 0.0f;
			m_StillShaking = true;
			
		}
		
	}
	
}

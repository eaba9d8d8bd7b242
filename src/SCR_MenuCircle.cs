/*
 * Spins its object about the world up axis at 10 degrees per second, in a direction chosen at
 * random on Start.
 */
using UnityEngine;

public class SCR_MenuCircle : MonoBehaviour {

	Vector3 m_OrigionalScale;
	int m_PulseDir;
	float m_Speed = 10;
	float pulseMax = .5f;
	float m_pulseSpeed = 0.02f;

	// Use this for initialization
	void Start () {
	
		m_OrigionalScale = transform.localScale;
		// Integer Random.Range excludes its maximum, so randDir is 1 or 2, giving an even chance
		// of reversing.
		int randDir = Random.Range(1,3);
		if(randDir == 1)
			m_Speed *= -1;

		while(m_PulseDir == 0)
		{
			m_PulseDir = Random.Range(-1, 2);
		}

		m_pulseSpeed += Random.Range(-2.5f, 2.5f);
	}
	
	// Update is called once per frame
	void Update () {

		transform.RotateAround(Vector3.up, Time.deltaTime * Mathf.Deg2Rad * m_Speed);

	}
}

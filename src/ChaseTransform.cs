using UnityEngine;

/// <summary>
/// Walks an enemy toward target along the ground: while m_CanMove and enabled it turns to face
/// the target and moves moveSpeed units per second of scaled time (so frozen time stops it),
/// keeping its own height.
/// </summary>
public class ChaseTransform : MonoBehaviour
{
	public Transform target;
	public float moveSpeed;
	public bool m_CanMove = false;

	void Update()
	{
		if( m_CanMove && target != null )
		{
			Vector3 toTarget = target.position - transform.position;
			toTarget.y = 0.0f;

			if( toTarget.sqrMagnitude > 0.0f )
			{
				transform.LookAt( new Vector3( target.position.x, transform.position.y, target.position.z ) );

				float step = moveSpeed * Time.deltaTime;
				if( toTarget.sqrMagnitude <= step * step )
				{
					transform.position = transform.position + toTarget;
				}
				else
				{
					transform.position = transform.position + toTarget.normalized * step;
				}
			}
		}
	}
}

using UnityEngine;
using System.Collections;
/// <summary>
/// This file exists becuase there is no way to the animation can call a function that calls a function in another script without two of the same components being on one object
/// 
/// by giving the animation this script and using a new model that has no script, the script can call the base script and the base script can then call what it wants without 
/// 
/// having to be on the same object as the animation
/// </summary>
/// 
///

public class SCR_Enemy_EventHolder : MonoBehaviour 
{
    SCR_Enemy_Base m_Base;
    bool killCheck;
	// Use this for initialization
	void Start () 
	{
		// The parent must carry SCR_Enemy_Base. Animation events on this child are forwarded to
		// it.
		m_Base = transform.parent.GetComponent<SCR_Enemy_Base>();
	}
	
	public void Attack()
	{
		m_Base.Attack();
	}

	void Update()
	{
		// Once unparented, this object is destroyed after 20 seconds. killCheck keeps it to a
		// single coroutine.
		if(transform.parent == null)
		{
			if (killCheck == false)
			{
				killCheck = true;
				StartCoroutine("KillCheck");
			}
		}
	}

	IEnumerator KillCheck()
	{
		
		yield return new WaitForSeconds(20);
		DestroyObject(gameObject);
		killCheck = false;

	}
}

/*
 * Collectable item that registers with its parent pickup puzzle in Awake. Its trigger shows the
 * player's pickup button, and Pickup hides that button, unregisters the item from the parent and
 * destroys it.
 */
using UnityEngine;

public class SCR_Puzzle_Pickup_Item : MonoBehaviour
{
	public string m_PickupName;
	#region unity methods
	void Awake()
	{
		transform.parent.GetComponent<SCR_Puzzle_Pickup_Puzzle>().AddItem( this );
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	#endregion unity methods

	void OnTriggerEnter( Collider col )
	{
		if( col.tag == "Player" )
		{
			col.gameObject.GetComponent<SCR_PlayerControl>().ShowPickupButton( this );
		}
	}

	void OnTriggerExit( Collider col )
	{
		if( col.tag == "Player" )
		{
			col.gameObject.GetComponent<SCR_PlayerControl>().HidePickupButton();
		}
	}

	public void Pickup()
	{
		SCR_GameManager.Instance().GetPlayer().controls.HidePickupButton();
		transform.parent.GetComponent<SCR_Puzzle_Pickup_Puzzle>().RemoveItem( this );
		Destroy( this.gameObject );
	}
}

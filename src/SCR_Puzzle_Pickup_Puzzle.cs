using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pick up every item (e.g. the radios). Each child SCR_Puzzle_Pickup_Item registers itself in its
/// Awake; the puzzle ends when the last registered item is picked up.
/// </summary>
public class SCR_Puzzle_Pickup_Puzzle : SCR_Puzzle_Base
{
	private List<SCR_Puzzle_Pickup_Item> m_Items = new List<SCR_Puzzle_Pickup_Item>();

	public void AddItem( SCR_Puzzle_Pickup_Item item )
	{
		m_Items.Add( item );
	}

	public void RemoveItem( SCR_Puzzle_Pickup_Item item )
	{
		m_Items.Remove( item );

		if( m_Items.Count == 0 )
		{
			EndPuzzle();
		}
	}
}

/*
 * Abstract base for menus, giving them an empty virtual UpdateMenu hook to override.
 */
using UnityEngine;

public abstract class SCR_BaseMenu : MonoBehaviour {
	virtual public void UpdateMenu(){}
}

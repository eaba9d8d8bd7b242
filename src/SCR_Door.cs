using UnityEngine;

/// <summary>
/// Marks a door of the level; SCR_GameManager collects them all at load.
/// </summary>
public class SCR_Door : MonoBehaviour
{
}

/*
 * Slides two door panels apart and back together, driven by trigger enter and exit of an object
 * named Player. Open and Close only set two flags, and Update then moves the panels each frame.
 * The door opens while m_OpenDoors is set and m_DoorIsOpen is not, closes in the reverse state,
 * and stays idle in the other two. Both panels move at the same speed in opposite directions along
 * their own right axis, and only door A's position decides when a move ends.
 */
using UnityEngine;

/// <summary>
/// folding door for ship
/// </summary>
public class SCR_DoubleDoor : MonoBehaviour 
{
    public GameObject m_DoorA; //One door
    public GameObject m_DoorB; //Other door

    public float m_OpenPosA;
    public float m_OpenPosB;

    public float m_DoorSpeed;

    private float m_ClosedPosA;
    private float m_ClosedPosB;

    private bool m_OpenDoors;
    private bool m_DoorIsOpen;
    public bool m_Locked;

    void Start() 
    {
        m_OpenDoors = false;
        m_DoorIsOpen = false;

        m_ClosedPosA = m_DoorA.transform.localPosition.x;
        m_ClosedPosB = m_DoorB.transform.localPosition.x;
    }

    void Update() 
    {
        if(m_OpenDoors && !m_DoorIsOpen)
        {
            m_DoorA.transform.position += m_DoorA.transform.right * m_DoorSpeed * Time.deltaTime;
            m_DoorB.transform.position -= m_DoorB.transform.right * m_DoorSpeed * Time.deltaTime;

            // Movement is in world space but this compares door A's local x, so m_OpenPosA is
            // measured in the parent's space and door B simply follows A's timing.
            if(m_DoorA.transform.localPosition.x >= m_OpenPosA)
            {
                m_DoorIsOpen = true;
            }
        }
        else if(!m_OpenDoors && m_DoorIsOpen)
        {
            m_DoorA.transform.position -= m_DoorA.transform.right * m_DoorSpeed * Time.deltaTime;
            m_DoorB.transform.position += m_DoorB.transform.right * m_DoorSpeed * Time.deltaTime;

            if (m_DoorA.transform.localPosition.x <= m_ClosedPosA)
            {
                m_DoorIsOpen = false;
            }
        }

        // For testing purposes, use this to open and close doors
        if(Input.GetKeyDown(KeyCode.Comma))
        {
            Open();
        }
        else if(Input.GetKeyDown(KeyCode.Period))
        {
            Close();
        }       
    }

    public void Open()
    {
        if(!m_Locked)
        {
            m_OpenDoors = true;
            // Clearing this flag restarts the opening branch, even for a door that was mid-close.
            m_DoorIsOpen = false;
        }
    }

    /// <summary>
    /// A door not yet shut runs the closing branch in Update, even mid-opening. Close is not
    /// blocked by m_Locked.
    /// </summary>
    public void Close()
    {
        m_OpenDoors = false;
        m_DoorIsOpen = m_DoorA.transform.localPosition.x > m_ClosedPosA;
    }

    public void OnTriggerEnter(Collider col)
    {
        // Matches the collider's GameObject name exactly, not its tag.
        if (col.name == "Player")
        {
            Open();
        }
    }

    public void OnTriggerExit(Collider col)
    {
        if(col.name == "Player")
        {
            Close();
        }
    }
}

/*
 * Abstract base for breakable objects: each one gets a unique ID from a shared static counter in
 * Awake, and Damage calls the overridable Destroy once health falls to zero or below.
 */
using UnityEngine;

public abstract class SCR_DestructableObject : MonoBehaviour 
{
    public static int m_IDCount;
    public bool m_IsDestroyed;
    public int m_Health;
    public int ID;

	void Awake () 
    {
        ID = m_IDCount++;
	}

    public virtual void Destroy()
    {
        Debug.Log("Barrel " + ID + "was destroyed" + Time.timeSinceLevelLoad);
    }

    public bool Damage(int damage)
    {
        if(!m_IsDestroyed)
        {
            m_Health -= damage;

            // Damage does not set m_IsDestroyed itself, so later hits keep reaching Destroy until
            // an override sets it.
            if(m_Health <= 0)
            {
                Destroy();
                return true;
            }
        }
        return false;
    }
}

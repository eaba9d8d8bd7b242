/*
 * Breakable crate that, once destroyed, spawns m_ToDrop at its own position and rotation and then
 * removes itself.
 */
using UnityEngine;

public class SCR_DropCrate : SCR_DestructableObject 
{
    public GameObject m_ToDrop;

    public override void Destroy()
    {
        m_IsDestroyed = true;
        base.Destroy();

        GameObject drop = Instantiate(m_ToDrop, transform.position, transform.rotation) as GameObject;
        Destroy(gameObject);
    }
}

/*
 * Spawns a hit particle effect chosen by tag. It uses index 0 for a parent tagged Wall, 4 for
 * Glass, 3 when the root is tagged Enemy, and 0 otherwise. Awake caches the LineRenderer.
 */
using UnityEngine;

public class SCR_HitObject : MonoBehaviour 
{

    public Texture2D[] textures;
    public AudioClip[] m_HitClip;
    public ParticleSystem[] m_Particles;
    public int ID;
    private LineRenderer lRenderer;
    private bool m_ShowRenderer = false;
    private float m_ShowTimer = 0.0f;
    private float m_ShowTime = 0.05f;

	// Use this for initialization
	void Awake () 
    {
        //To get the line renderer attached to the hit object
        lRenderer = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        
    }

    public void SetTexture()
    {
        Vector3 pos = SCR_DecalManager.Instance().GetWeaponPos();
        
        int textureIndex = -1;
        // This needs a parent transform. The parent's tag is checked before the root's, so a Wall
        // child under an Enemy root uses index 0, and m_Particles needs at least five entries.
        if (transform.parent.tag == "Wall")
        {
            textureIndex = 0;
        }
        else if (transform.parent.tag == "Glass")
        {
            textureIndex = 4;
        }
        else if (transform.root.tag == "Enemy")
        {
            textureIndex = 3;
        }
        else
        {
            textureIndex = 0;
        }

        if(textureIndex > -1)
        {
            Instantiate(m_Particles[textureIndex], transform.position, transform.rotation);
        }
    }
}

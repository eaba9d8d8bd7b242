/*
 * Animates a flipbook by swapping the renderer's main texture through m_Textures every 0.05 s,
 * about 20 frames a second, wrapping back to the first.
 */
using UnityEngine;

public class SCR_Fire : MonoBehaviour 
{
    private int index;
    public Texture[] m_Textures;
    private float timer;
    private float frameTime = 0.05f;

	// Use this for initialization
	void Start () 
    {
        renderer.material.mainTexture = m_Textures[index];
	}
	
	// Update is called once per frame
	void Update () 
    {
        timer += Time.deltaTime;

        if(timer >= frameTime)
        {
            index++;
            if(index >= m_Textures.Length)
            {
                index = 0;
            }
            // Resetting to zero rather than subtracting drops any overshoot.
            timer = 0;
            renderer.material.mainTexture = m_Textures[index];
        }
	}
}

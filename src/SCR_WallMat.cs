using UnityEngine;

public class SCR_WallMat : MonoBehaviour {
	Material wall1 = null;	
	Material wall2 = null;
	float m_DefaultSize;
	
	// Use this for initialization
	void Start () {
		
		// A wall whose collider is this long uses a texture scale of 1
		m_DefaultSize = 4.58f;
	
		// Needs at least two children with renderers; reading .material gives this wall its own
		// material copy, so rescaling leaves other walls alone.
		wall1 = transform.GetChild(0).renderer.material;
		wall2 = transform.GetChild(1).renderer.material;
		
		wall1.hideFlags = HideFlags.DontSave;
		wall2.hideFlags = HideFlags.DontSave;
	
		Vector2 texScale = new Vector2(1,1);
		// Tiles along collider length, e.g. 9.16 long gives scale 2.
		texScale.x = (collider as BoxCollider).size.z / m_DefaultSize;

		wall1.mainTextureScale = texScale;
		wall2.mainTextureScale = texScale;
		
		Debug.Log(name + " " + texScale.x);
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}

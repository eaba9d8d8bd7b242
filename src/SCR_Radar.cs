/*
 * Redraws a minimap every m_RadarSearchTime seconds. Each refresh copies the base HUD texture into
 * a 128 by 128 working texture, finds colliders on layer 8 near the player, and paints a red 2 by
 * 2 dot for each one and a green dot toward m_EndPos. Dots are placed in player-relative
 * directions so the map turns with the player.
 */
using UnityEngine;

public class SCR_Radar : MonoBehaviour
{
	public float m_RadarSearchTime;
	SCR_PlayerStats m_PlayerStats;
	float m_RadarTimer;
	GUITexture radarTex;
	Vector3 m_EndPos;
    Texture BaseTexture;
    Texture2D tex;
	Color[] cols;
	Color[] endCols;

	/// <summary>
	/// A distance of 49 times 0.01 maps to 0.49 of the texture width from its centre, e.g. 62.7
	/// pixels on 128.
	/// </summary>
	float m_MaxRadarDist = 49;
	public float m_RadarRange;

	#region Awake
	
	void Awake()
	{
		m_PlayerStats = gameObject.GetComponent<SCR_PlayerStats>();
		
		radarTex = GameObject.Find("HUD_Radar").GetComponent<GUITexture>();
        BaseTexture = radarTex.texture;
		
		cols = new Color[4];
		for(int i = 0; i < 4; i ++) {
			cols[i] = Color.red;
		}
		
		endCols = new Color[4];
		for(int i = 0; i < 4; i++) {
			endCols[i] = Color.green;
		}

		m_RadarTimer = m_RadarSearchTime;
	}
	
	#endregion

    #region Start
    void Start()
    {
    }
    #endregion
	
	#region Update
	
	void Update()
	{
		
		m_RadarTimer -= Time.deltaTime;
		if(m_RadarTimer <= 0) {
			m_RadarTimer = m_RadarSearchTime;
			
			// The working texture is created once and reused; SetPixels with the whole base array
			// expects the base texture to be readable and the same 128 by 128 size.
			if(tex == null)
				tex  = new Texture2D(128,128,TextureFormat.RGBA32, false);
           	tex.SetPixels( ((Texture2D)BaseTexture).GetPixels());
            int radarHeight = (tex.height);
            int radarWidth = (tex.width);
				
			Collider[] hitColliders = Physics.OverlapSphere(
				m_PlayerStats.transform.position, 
				m_RadarRange,
				256);
			
			float cross = Vector3.Dot(new Vector3(0,0,1),-this.transform.right);
			
			foreach(Collider col in hitColliders) {
	            Vector3 enPos = this.transform.position;
				// Colliders not tagged "Enemy" keep the player's own position, so they land on the
				// centre.
				if(col.gameObject.tag == "Enemy") {
					enPos = col.gameObject.transform.position;
				}
				
				float dist = Vector3.Distance(enPos,this.transform.position);
                
				if(dist <= m_MaxRadarDist) {
                	Vector3 relEnPos = enPos - this.transform.position;
					relEnPos.Normalize();
					
					dist *= 0.01f;
					
					// The unsigned angle between world forward and the player's facing, signed by
					// cross, rotates the flat direction into the player's frame.
					float angDeg = Vector3.Angle(
						new Vector3(0,0,1),
						this.transform.forward);
					angDeg *= Mathf.Deg2Rad;
					
					float xx = (relEnPos.x
		                    * Mathf.Cos(angDeg * Mathf.Sign(cross)) - 
		                    relEnPos.z * Mathf.Sin(angDeg * Mathf.Sign(cross)));
		            float yy = (relEnPos.x
		                    * Mathf.Sin(angDeg * Mathf.Sign(cross)) + 
		                    relEnPos.z * Mathf.Cos(angDeg));
		
		            Vector2 newEnPos;
		            // An enemy 20 metres straight ahead gives yy near 1, so y is 0.2 times 128
		            // plus 64, about 89.
		            newEnPos.x = (xx * dist) * radarWidth + radarWidth * 0.5f; 
		            newEnPos.y = (yy * dist) * radarHeight + radarHeight * 0.5f;
					
		            tex.SetPixels((int)newEnPos.x, (int)newEnPos.y, 2, 2, cols);
				}
           	}
			
			Vector3 end = m_EndPos - this.transform.position;
			end.Normalize();
			
			float angDeg2 = Vector3.Angle(new Vector3(0,0,1), this.transform.forward);
			angDeg2 *= Mathf.Deg2Rad * Mathf.Sign(cross);
			
			float endX = (end.x
	                    * Mathf.Cos(angDeg2) - 
	                    end.z * Mathf.Sin(angDeg2));
			float endY = (end.x
	                    * Mathf.Sin(angDeg2) + 
	                    end.z * Mathf.Cos(angDeg2));
			
			Vector2 newEndPos;
			// The end marker always sits at the 49 metre rim in its direction, e.g. 126 pixels on
			// 128, whatever its real distance.
			newEndPos.x = (endX * m_MaxRadarDist * 0.01f) * radarWidth + radarWidth * 0.5f; 
			newEndPos.y = (endY * m_MaxRadarDist * 0.01f) * radarHeight + radarHeight * 0.5f;
					
			tex.SetPixels((int)newEndPos.x, (int)newEndPos.y, 2, 2, endCols);
			
			tex.Apply();
			
			radarTex.texture = tex;
		}
	}
	
	#endregion

}

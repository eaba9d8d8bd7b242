using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Telemetry. Each call records one entry. No stats server is known, so the entries are kept and
/// written to the log; TryToSend logs the kept entries and clears them.
/// </summary>
public class SCR_StatManager : MonoBehaviour
{
	private static SCR_StatManager s_Instance = null;
	private bool m_Initialized;

	// Entries recorded since the last TryToSend.
	public List<string> m_Entries = new List<string>();

	void Awake()
	{
		// Entries are kept across scene loads until they are sent.
		DontDestroyOnLoad( this );
		Initialize();
	}

	public void Initialize()
	{
		if( !m_Initialized )
		{
			s_Instance = this;
			m_Initialized = true;
		}
	}

	public static SCR_StatManager Instance()
	{
		if( s_Instance == null )
		{
			bool createNew = false;

			GameObject tempObj = GameObject.Find( "MAN_StatManager" );

			if( tempObj == null )
			{
				createNew = true;
			}
			else
			{
				s_Instance = tempObj.GetComponent<SCR_StatManager>();

				if( s_Instance == null )
				{
					createNew = true;
				}
			}

			if( createNew == true )
			{
				tempObj = new GameObject();
				tempObj.name = "MAN_StatManager";
				s_Instance = tempObj.AddComponent<SCR_StatManager>();
				s_Instance.Initialize();
			}
		}

		return s_Instance;
	}

	private void Record( string entry )
	{
		m_Entries.Add( entry );
		Debug.Log( "Stat: " + entry );
	}

	/// <summary>
	/// Time played in a level, in hours.
	/// </summary>
	public void LogHours( float hours, int level )
	{
		Record( "Hours=" + hours + "&Level=" + level );
	}

	public void LogConsumableDrop( string adName )
	{
		Record( "ConsumableDrop=" + adName );
	}

	public void LogCouponDrop( string couponName )
	{
		Record( "CouponDrop=" + couponName );
	}

	public void LogAdRewardDrop( string adName )
	{
		Record( "AdRewardDrop=" + adName );
	}

	public void LogAdBump( string adName )
	{
		Record( "AdBump=" + adName );
	}

	public void LogVMI( string machineName )
	{
		Record( "VMI=" + machineName );
	}

	public void SendCouponOpen( string couponName )
	{
		Record( "CouponOpen=" + couponName );
	}

	public void SendFacebookStat()
	{
		Record( "Facebook=1" );
	}

	public void SendEmailStat()
	{
		Record( "Email=1" );
	}

	/// <summary>
	/// Logs every kept entry and clears them.
	/// </summary>
	public void TryToSend()
	{
		foreach( string entry in m_Entries )
		{
			Debug.Log( "Stat sent: " + entry );
		}
		m_Entries.Clear();
	}
}

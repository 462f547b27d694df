/*
 * Holds one car part's ID, sale flag and per-level lists; the four stat lists are indexed by the
 * part's current level.
 */
using System.Collections.Generic;
using Prime31;

public class JUpgradePath
{
	public string m_strID = null;
	public bool m_isSell = false;
	
	public List<int> m_liTurnSpeed;
	
	public List<int> m_liNormalSpeed;
	
	public List<int> m_liMaxSpeed;
	
	public List<float> m_liAcceleration;
	
	public List<int> m_liPrice_Coin;
	public List<int> m_liPrice_Gold;
	
	public List<int> m_liWaitTime;
}

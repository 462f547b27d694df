/*
 * Component carrying a single public flag, m_bIsActive, which starts as true.
 */
using UnityEngine;

public class Behaviour : MonoBehaviour
{
	public	bool		m_bIsActive = true;
}

/*
 * Holds an inspector-assigned array of spawn point objects and has no behaviour.
 */
using UnityEngine;

public class SpawnController : MonoBehaviour
{
	public GameObject[] m_pSpawnPoints;
}

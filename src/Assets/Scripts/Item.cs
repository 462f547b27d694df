/*
 * Marks an item object with a public flag for whether it is active.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public bool m_bIsActive;
}

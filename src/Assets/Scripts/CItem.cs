/*
 * Moves a pooled pickup to a spawn point and deactivates it once the player is 40 or more units
 * past it on z, which frees it for CItemFactory to reuse.
 */
using UnityEngine;

public class CItem : MonoBehaviour
{
    public GameObject m_player;
    public Common.EItem m_type;

    public GameObject M_player
    {
        get
        {
            if (m_player == null)
                m_player = GameManager.Instance.M_Player;
            return m_player;
        }
    }

    public void Spawn(Vector3 position)
    {
        // Only x and z come from position; the object keeps its current height.
        Vector3 vPositionTmp = gameObject.transform.position;
        vPositionTmp.x = position.x;
        vPositionTmp.z = position.z;
        gameObject.transform.position = vPositionTmp;

    }

    // Update is called once per frame
    void Update()
    {
        if ((M_player.transform.position.z - gameObject.transform.position.z) >= 40.0f)
        {
            gameObject.SetActive(false);
        }
    }
}

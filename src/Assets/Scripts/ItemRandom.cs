/*
 * Turns on one randomly chosen Item on this object and turns off the others, keeping the choice in
 * the static ItemIndex.
 */
using UnityEngine;

public class ItemRandom : MonoBehaviour
{
    public static int ItemIndex;

    public void RandomItem()
    {
        Item[] items = GetComponents<Item>();
        ItemIndex = Random.Range(0, items.Length);
        for (int i = 0; i < items.Length; i++)
        {
            items[i].m_bIsActive = (i == ItemIndex);
        }
    }
}

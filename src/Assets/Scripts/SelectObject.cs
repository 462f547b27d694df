/*
 * On release, stores the transform of the inherited hit in the shared static s_SelectedObject.
 */
using UnityEngine;

public class SelectObject : MultiTouch
{
    public static Transform s_SelectedObject = null;
    public Transform m_SelectedObject = null;
    void UpdateInfo()
    {
        
    }
    void ButtonUp()
    {
        s_SelectedObject = hit.transform;
    }
}

/*
 * Its Destroyed method asks the play-scene UI to show the revenge panel.
 */
using UnityEngine;

public class BehaviourDestroyed : MonoBehaviour
{
    
    public void Destroyed()
    {
        GameManager.Instance.M_MainGameUICamera.GetComponent<DockPlayScene>().ShowRevengePanel();
    }
}

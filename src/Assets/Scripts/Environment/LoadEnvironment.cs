/*
 * On start, activates one of two maps by the game manager's lane type, hiding the other.
 */
using UnityEngine;

public class LoadEnvironment : MonoBehaviour
{
    public GameObject _mapA, _mapB;

    void Start()
    {
        // Every other lane type selects map A.
        if (GameManager.Instance.M_RoadLaneType == Common.ELanes.ThreeAndFiveLane)
        {
            _mapA.SetActive(false);
            _mapB.SetActive(true);
        }
        else
        {
            _mapB.SetActive(false);
            _mapA.SetActive(true);
        }
    }
}

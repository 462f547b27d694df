/*
 * Spins this object about its x-axis at 180 degrees per second.
 */
using UnityEngine;

public class WheelRun : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        this.gameObject.transform.Rotate(Vector3.left, -180 * Time.deltaTime);
    }
}

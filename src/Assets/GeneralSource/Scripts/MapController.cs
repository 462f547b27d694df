/*
 * Builds an endless road from a fixed set of Road-tagged objects. Each physics step moves every
 * segment toward negative z at the player's current speed, and a segment that passes -s_fDistand
 * jumps forward by the full loop length. Start sets the player's speed to its minimum and measures
 * the spacing between segments.
 */
using UnityEngine;

public class MapController : MonoBehaviour
{
    private GameObject[] _lRoad;
    private int _nDistancesCount;
    private SpeedInfo _Speed;
    private Vector3 _v3Position = Vector3.zero;

    public static float s_fDistand = 0;

    // Use this for initialization
    void Start ()
    {
        _Speed = GameObject.FindWithTag("Player").GetComponent<SpeedInfo>();
        _Speed.m_fSpeedCurrent = _Speed.m_fSpeedMin;

        _lRoad = GameObject.FindGameObjectsWithTag("Road");
        _nDistancesCount = _lRoad.Length - 1;
        s_fDistand = GetRoadDistance(_lRoad);
	
	}
	
    void FixedUpdate()
    {
        Move();
    }

    private float GetRoadDistance(GameObject[] _lRoadList)
    {
        GameObject front = _lRoadList[0];
        GameObject back = _lRoadList[0];

        foreach (GameObject go in _lRoadList)
        {
            if (front.transform.localPosition.z > go.transform.localPosition.z)
                front = go;
            if (back.transform.localPosition.z < go.transform.localPosition.z)
                back = go;
        }

        // The spacing is the z span divided by one less than the segment count. For example,
        // segments at z 0, 50, 100 and 150 give 150 / 3 = 50.
        return Mathf.Abs(front.transform.localPosition.z - back.transform.localPosition.z) / _nDistancesCount;
    }

    void Move()
    {
        foreach (GameObject go in _lRoad)
        {
            _v3Position = go.transform.localPosition;
            _v3Position.z -= _Speed.m_fSpeedCurrent * Time.deltaTime;

            if (_v3Position.z <= -s_fDistand)
            {
                // With 4 segments spaced 50 apart, a segment reaching z -50 moves by 200 to z 150,
                // behind the last one.
                _v3Position.z += s_fDistand * _lRoad.Length;
            }

            go.transform.localPosition = _v3Position;
        }
    }
}

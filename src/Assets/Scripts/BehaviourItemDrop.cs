using UnityEngine;

/// <summary>
/// Behavior for items which are generated while player's rush into the map
/// </summary>
public class BehaviourItemDrop : MonoBehaviour {
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

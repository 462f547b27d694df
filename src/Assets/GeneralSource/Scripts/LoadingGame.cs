/*
 * Waits three seconds after the scene starts, then begins loading Stage_001 asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour
{

    // Use this for initialization
    IEnumerator Start()
    {
        yield return new WaitForSeconds(3.0f);
        Application.LoadLevelAsync("Stage_001");
    }
}

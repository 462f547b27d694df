/*
 * Plays an enemy's knock-out reaction. KnockOut or KnockOut2 picks a left or right crash animation
 * from which side the other object is on, hides the enemy's collider and starts WaitTime. After a
 * delay, WaitTime clears the crash flags, lowers EnemyController.s_nEnemiesOnMap and deactivates
 * the enemy. Only the "Blue", "Green" and "Red" tags are handled; for "Blue", KnockOut also plays
 * the two brake particle systems on the player's BehaviourStun, and Update stops them 0.3 seconds
 * later. The component stays disabled between hits, so Update runs only while that particle timer
 * counts.
 */
using UnityEngine;
using System.Collections;

public class BehaviourKnockOut : MonoBehaviour
{

    /// <summary>
    /// Seconds since the brake particles started. KnockOut sets it to 0 before enabling, so the
    /// starting value of 1 only matters if the component is enabled some other way; then Update
    /// would stop the particles on its first frame.
    /// </summary>
    public float m_CountTime = 1.0f;
    // Use this for initialization
    void Awake()
    {
        // Makes sure the player's brake particles are off when this enemy is created, so none are
        // left playing from an earlier hit.
        GameManager.Instance.M_Player.GetComponent<BehaviourStun>()._blueBrake.particleSystem.Stop();
        GameManager.Instance.M_Player.GetComponent<BehaviourStun>()._blueBrake2.particleSystem.Stop();
        // Disabling the component stops Update from running until a "Blue" knock-out turns it on
        // again.
        enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        // At 60 frames per second deltaTime is about 0.0167, so the 0.3 threshold is reached after
        // about 18 frames.
        m_CountTime += Time.deltaTime;
        // Stops both particle systems and disables itself, so the effect lasts about 0.3 seconds
        // however long the crash animation runs.
        if (m_CountTime >= 0.3f)
        {
            GameManager.Instance.M_Player.GetComponent<BehaviourStun>()._blueBrake.particleSystem.Stop();
            GameManager.Instance.M_Player.GetComponent<BehaviourStun>()._blueBrake2.particleSystem.Stop();
            enabled = false;
        }
    }

    /// <summary>
    /// Knocks the enemy out when it is hit by other. Only the enemy's x position compared with
    /// other's picks the direction. A tag outside the three cases does nothing: no animation, no
    /// timer and no deactivation.
    /// </summary>
    public void KnockOut(GameObject other)
    {
        // All three cases set the crash flags and start the same 1.3 second wait. "Blue" has no
        // CrashFront flag to clear but adds the particle effect, while "Green" and "Red" also
        // clear CrashFront.
        switch (gameObject.tag)
        {
            case "Blue":
                // Resetting the timer on each hit restarts the 0.3 second particle window, even if
                // the effect from a previous hit is still playing.
                m_CountTime = 0.0f;
                enabled = true;
                GameManager.Instance.M_Player.GetComponent<BehaviourStun>()._blueBrake.particleSystem.Play();
                GameManager.Instance.M_Player.GetComponent<BehaviourStun>()._blueBrake2.particleSystem.Play();
                // If the enemy is left of other, CrashLeft is set; equal or greater x gives
                // CrashRight. For example, enemy x = 1 and other x = 3 gives CrashLeft, and both
                // at x = 3 give CrashRight.
                if (gameObject.transform.position.x < other.transform.position.x)
                {
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", true);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
                    gameObject.GetComponent<CEnemy>().HideCollider();
                }
                else
                {
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", true);
                    gameObject.GetComponent<CEnemy>().HideCollider();
                }
                // After 1.3 seconds WaitTime clears the flags and deactivates the enemy.
                // Deactivating the GameObject stops any of its coroutines still waiting.
                StartCoroutine(WaitTime(1.3f));
                break;
            case "Green":
                if (gameObject.transform.position.x < other.transform.position.x)
                {
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", true);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
                    gameObject.GetComponent<CEnemy>().HideCollider();
                }
                else
                {
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", true);
                    gameObject.GetComponent<CEnemy>().HideCollider();
                }
                StartCoroutine(WaitTime(1.3f));
                break;
            case "Red":
                if (gameObject.transform.position.x < other.transform.position.x)
                {
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", true);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
                    gameObject.GetComponent<CEnemy>().HideCollider();
                }
                else
                {
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", true);
                    gameObject.GetComponent<CEnemy>().HideCollider();
                }
                StartCoroutine(WaitTime(1.3f));
                break;
        }
    }
    /// <summary>
    /// Works like KnockOut but never plays the player's particles. It first checks whether
    /// m_modelHight is active.
    /// </summary>
    public void KnockOut2(GameObject other)
    {
        // Plays the crash only when the model is visible. Otherwise there is nothing to animate,
        // so the enemy is removed at once.
        if (gameObject.GetComponent<CEnemy>().m_modelHight.activeSelf == true)
        {
            switch (gameObject.tag)
            {
                case "Blue":
                    if (gameObject.transform.position.x < other.transform.position.x)
                    {
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", true);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
                        gameObject.GetComponent<CEnemy>().HideCollider();
                    }
                    else
                    {
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", true);
                        gameObject.GetComponent<CEnemy>().HideCollider();
                    }
                    StartCoroutine(WaitTime(1.3f));
                    break;
                case "Green":
                    if (gameObject.transform.position.x < other.transform.position.x)
                    {
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", true);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
                        gameObject.GetComponent<CEnemy>().HideCollider();
                    }
                    else
                    {
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", true);
                        gameObject.GetComponent<CEnemy>().HideCollider();
                    }
                    StartCoroutine(WaitTime(1.3f));
                    break;
                case "Red":
                    if (gameObject.transform.position.x < other.transform.position.x)
                    {
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", true);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
                        gameObject.GetComponent<CEnemy>().HideCollider();
                    }
                    else
                    {
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
                        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", true);
                        gameObject.GetComponent<CEnemy>().HideCollider();
                    }
                    // "Red" waits only 0.267 seconds here instead of 1.3, so red enemies vanish
                    // sooner when hit this way.
                    StartCoroutine(WaitTime(0.267f));
                    break;
            }
        }
        else
        {
            // Removes the enemy right away for any tag, lowering the shared enemy count once, just
            // as WaitTime does after its delay.
            EnemyController.s_nEnemiesOnMap--;
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Runs after the delay chosen by the caller. It returns the Animator flags to false, so the
    /// enemy does not start crashed if it is reused, and then takes the enemy off the map.
    /// </summary>
    private IEnumerator WaitTime(float _time)
    {
        yield return new WaitForSeconds(_time);
        // The enemy count is lowered and the object deactivated only when an Animator is found. If
        // there is none, the enemy stays active and counted.
        if (gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>() != null)
        {
            switch (gameObject.tag)
            {

                case "Blue":
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
                    break;
                case "Green":
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
                    break;
                case "Red":
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
                    gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
                    break;
            }
            // A "Blue", "Green" or "Red" tag takes this path; unknown tags never reach here
            // because the knock-out methods start no wait for them.
            EnemyController.s_nEnemiesOnMap--;
            gameObject.SetActive(false);
        }
    }
}

/*
 * Each frame, casts a ray from the main camera through the mouse release point and through every
 * touch that began or ended this frame. It sends ButtonDown or ButtonUp by name to whatever object
 * the ray hits, which is how BRight and StarGame receive presses.
 */
using UnityEngine;

public class MultiTouch : MonoBehaviour
{
    public Ray ray = new Ray();
    public RaycastHit hit = new RaycastHit();
	
    void Start()
    {
		
    }
	
    void Update()
    {
        // The mouse path only sends ButtonUp, so a mouse click fires release handlers and never
        // press handlers.
        if (Input.GetMouseButtonUp(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                hit.transform.gameObject.SendMessage("ButtonUp");
            }
        }

        if (Input.touches.Length <= 0)
        {
            return;
        }
        else
        {
            // Loop to check each touch
            for (int i = 0; i < Input.touchCount; i++)
            {
                // Began and Ended are checked separately for each touch, so several fingers can
                // press and release different buttons in the same frame.
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {

                    ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);

                    if (Physics.Raycast(ray, out hit))
                    {
                        hit.transform.gameObject.SendMessage("ButtonDown");
                    }
                }
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {

                    ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                    if (Physics.Raycast(ray, out hit))
                    {
                        hit.transform.gameObject.SendMessage("ButtonUp");
                    }
                }
            }
        }
    }
}

/*
 * Escape toggles isPaused and sets Time.timeScale to 0 or 1; EnableControls reads isPaused to show
 * its dropdown.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour 
{
    public bool isPaused;

	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isPaused == false)
            {
                isPaused = !isPaused;
                Time.timeScale = 0;
            }
            else
            {
                isPaused = !isPaused;
                Time.timeScale = 1;
            }
        }
	}
}

/*
 * Each frame, shows the dropdown object while the game is paused and hides it otherwise.
 */
using UnityEngine;

public class EnableControls : MonoBehaviour 
{
    public GameObject dropdown;
    public PauseGame pause;

	void Update ()
    {
		if (pause.isPaused)
        {
            dropdown.SetActive(true);
        }
        else
        {
            dropdown.SetActive(false);
        }
	}
}

/*
 * Each frame, number keys 1 to 3 pick a tool, a left click creates a gravity well for tool 1 or a
 * repelling well for tool 2, and the horizontal axis moves the player sideways.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{

	//Our Character's walking speed
	public float playerSpeed;

	[Header("Tools")]
	public CreateGravityWell createGW;
    public CreateGravityRepellingWell createGRW;
    private int currentTool = 1;

	void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            currentTool = 1;
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            currentTool = 2;
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            currentTool = 3;
        }

		// The timeScale check blocks placing wells while the game is paused.
		if (Input.GetMouseButtonDown (0) && Time.timeScale > 0) {
			if (currentTool == 1)
            {
                createGW.CreateGW();
            }
            else if (currentTool == 2)
            {
                createGRW.CreateGRW();
            }

		}

		float inputX = Input.GetAxisRaw ("Horizontal");

		float horizVelocity = inputX * playerSpeed;

        transform.Translate(Vector2.right * horizVelocity * Time.deltaTime);
	}
}

/*
 * Each frame, places this object at the player's x, the player's y plus yOffset, and a fixed z of
 * offSet.
 */
using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour 
{

	public Transform player;
    public float offSet;
    public float xOffSet;
    public float yOffset;
	
	void Update () 
	{
        if (player != null)
        {
            gameObject.transform.position = new Vector3(player.position.x, player.position.y + yOffset, offSet);
        }
	}
}

/*
 * Moves the object along its local x at speed, reversing on any collision.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{

	public float speed;
	
	void FixedUpdate() 
	{
        transform.Translate(Vector2.right * speed * Time.deltaTime);
	}
	
	void OnCollisionEnter (Collision col) 
	{
		speed *= -1;
	}
}

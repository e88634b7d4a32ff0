/*
 * Each physics step, pushes every Matter-tagged Rigidbody within atractRadius toward this object.
 */
using UnityEngine;

public class AttractMatter : MonoBehaviour 
{

	public float atractRadius;
	public float atractForce;
	public GameObject Matter;

	void FixedUpdate () 
	{

		foreach (Collider coll in Physics.OverlapSphere (transform.position, atractRadius)) 
		{
			Vector3 Direction = transform.position - coll.transform.position;

			if (coll.tag == "Matter") 
			{
				// The direction is normalized, so the force does not weaken with distance.
				coll.GetComponent<Rigidbody> ().AddForce (Direction.normalized * atractForce * Time.fixedDeltaTime);
			}

		}
	}
}

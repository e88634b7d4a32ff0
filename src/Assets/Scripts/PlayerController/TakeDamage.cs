/*
 * Subtracts touchDamage from the Stats health on each collision with an Enemy-tagged object.
 */
using UnityEngine;

public class TakeDamage : MonoBehaviour 
{
	public Stats stats;
    public int touchDamage;

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Enemy")
        {
            stats.health -= touchDamage;
        }
    }
}

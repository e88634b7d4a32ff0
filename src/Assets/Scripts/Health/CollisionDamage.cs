/*
 * Lowers the Stats health when a collision's relative speed reaches damageThreshold, by how far
 * the speed goes past it.
 */
using UnityEngine;

public class CollisionDamage : MonoBehaviour 
{
    private float fallDamage;
    private int doDamage;

    private float velocityX;
    private float velocityY;
    private float addedVelocity;
    private float curVelocity;
    public Stats stats;
    public float damageThreshold;
    private Rigidbody rb;

    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();
    }

    void CalculateFallDamage()
    {
        // With a threshold of 10 and an impact of 13.6, |10 - 13.6| = 3.6 rounds to 4 damage.
        fallDamage = damageThreshold - curVelocity;
        fallDamage = Mathf.Abs(fallDamage);
        doDamage = Mathf.RoundToInt(fallDamage);
    }
        
    void OnCollisionEnter(Collision col)
    {
        if (col.relativeVelocity.magnitude >= damageThreshold)
        {
            curVelocity = col.relativeVelocity.magnitude;
            CalculateFallDamage();  
            stats.health -= doDamage;
        }
    }
}
